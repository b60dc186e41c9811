/*
 * Holds a root's Guid together with the int id of the space that holds it, and exposes both to COM
 * as plain get/set method pairs. The parameterless constructor leaves both fields at their default
 * values, so callers that use it must fill them with the setters.
 */
namespace Elnerex.Denali.Client
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM-visible root id with the space that holds it.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("E1A521BF-000D-469F-8B51-F5C2BC438E6F")]
    public class RootIdentification : IRootIdentification
    {
        private Guid _rootId;
        private int _spaceId;

        public RootIdentification()
        {
        }

        public RootIdentification(Guid rootId, int spaceId)
        {
            this._rootId = rootId;
            this._spaceId = spaceId;
        }

        public Guid GetRootId()
        {
            return this._rootId;
        }

        public void SetRootId(Guid rootId)
        {
            this._rootId = rootId;
        }

        public int GetSpaceId()
        {
            return this._spaceId;
        }

        public void SetSpaceId(int spaceId)
        {
            this._spaceId = spaceId;
        }
    }
}
