using System.Collections.Generic;

namespace Elnerex.Denali.Client.ContextBase
{
	/// <summary>
	/// Defines a group of properties as contained in a schema cache.
	/// </summary>
	internal class SchemaCacheGroupProperty : SchemaCacheProperty
	{
		#region Data members

		private IDictionary<string, SchemaCacheProperty> _subProperties;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the SchemaCacheGroupProperty class.
		/// </summary>
		/// <param name="name">The name of this group property.</param>
		public SchemaCacheGroupProperty(string name) : base(name)
		{
			// Sub-properties are keyed by name with ordinal, case-sensitive comparison. Adding a
			// duplicate name throws.
			_subProperties = new Dictionary<string,SchemaCacheProperty>();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the properties defined in this group.
		/// </summary>
		internal IDictionary<string, SchemaCacheProperty> SubProperties
		{
			get
			{
				// This returns the live dictionary, so callers fill the group by changing it
				// directly.
				return (_subProperties);
			}
		}
		
		#endregion
	}
}
