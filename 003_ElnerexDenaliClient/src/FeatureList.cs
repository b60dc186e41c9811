/*
 * Ordered, growable list of features exposed to COM through IFeatureList, with add, count and
 * indexed read.
 */
namespace Elnerex.Denali.Client
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Security.Permissions;

    [Guid("E1A521BF-0018-469F-8B51-F5C2BC438E6F"), ClassInterface(ClassInterfaceType.None)]
    public class FeatureList : IFeatureList
    {
        private List<IFeature> _features;

        public FeatureList()
        {
            this._features = new List<IFeature>();
        }

        public FeatureList(IEnumerable<IFeature> features)
        {
            // Copies the sequence, so later changes to it don't show here; a null argument makes
            // the List constructor throw.
            this._features = new List<IFeature>(features);
        }

        public void Add(IFeature feature)
        {
            this._features.Add(feature);
        }

        public IFeature GetAt(int index)
        {
            // An index at or past the end yields null; a negative one reaches the list indexer,
            // which throws.
            if (index < this._features.Count)
            {
                return this._features[index];
            }
            return null;
        }

        public int GetCount()
        {
            return this._features.Count;
        }
    }
}
