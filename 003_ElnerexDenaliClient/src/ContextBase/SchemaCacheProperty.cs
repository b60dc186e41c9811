namespace Elnerex.Denali.Client.ContextBase
{
	/// <summary>
	/// Defines a base property as contained in a schema cache.
	/// </summary>
	internal class SchemaCacheProperty
	{
		#region Data members

		private string _name;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the SchemaCacheProperty class.
		/// </summary>
		/// <param name="name">The name of this property.</param>
		public SchemaCacheProperty(string name)
		{
			// The name is fixed at construction and has no setter; null is not rejected.
			_name = name;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the name of this schema cache property.
		/// </summary>
		public string Name
		{
			get
			{
				return (_name);
			}
		}

		#endregion
	}
}
