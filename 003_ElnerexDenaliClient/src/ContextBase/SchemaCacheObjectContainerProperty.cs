namespace Elnerex.Denali.Client.ContextBase
{
	/// <summary>
	/// Defines an object container property as contained in a schema cache.
	/// </summary>
	internal class SchemaCacheObjectContainerProperty : SchemaCacheProperty
	{
		#region Data members

		private string _containedObjectType;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the SchemaCacheObjectContainerProperty class.
		/// </summary>
		/// <param name="name">The name of this property.</param>
		/// <param name="containedType">The type of object contained in the property container.</param>
		public SchemaCacheObjectContainerProperty(string name, string containedType) : base (name)
		{
			// The contained type is stored only as a name string; nothing here checks that it
			// refers to a known schema object.
			_containedObjectType = containedType;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the type of object contained in this property container.
		/// </summary>
		public string ContainedObjectType
		{
			get
			{
				return (_containedObjectType);
			}
		}

		#endregion
	}
}
