/*
 * Holds a named schema cache object and a dictionary of its properties, keyed by string, which
 * callers fill through Properties.
 */
using System.Collections.Generic;

namespace Elnerex.Denali.Client.ContextBase
{
	/// <summary>
	/// Defines a schema cache object.
	/// </summary>
	internal class SchemaCacheObject
	{
		#region Data members

		private IDictionary<string, SchemaCacheProperty> _properties;
		private string _name;

		#endregion

		#region Constructors

		public SchemaCacheObject(string name)
		{
			_name = name;
			// Starts empty; Properties hands out this same dictionary, not a copy.
			_properties = new Dictionary<string, SchemaCacheProperty>();
		}

		#endregion

		#region Properties

		internal IDictionary<string, SchemaCacheProperty> Properties
		{
			get
			{
				return (_properties);
			}
		}

		#endregion
	}
}
