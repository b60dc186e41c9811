using System;

namespace Elnerex.Denali.Client.Management {

    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.elnerex.com/Denali/Management/2005")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute( System.Runtime.InteropServices.ClassInterfaceType.None )]
    [System.Runtime.InteropServices.GuidAttribute("E1A521BF-0006-469F-8B51-F5C2BC438E6F")]
    public class User : IUser {
        
        private string nameField;
        
        private string commonNameField;
        
        private string firstNameField;
        
        private string lastNameField;
        
        private string displayNameField;
        
        private string eMailAddressField;
        
        private int idField;
        
        private int? homeSIdField;
        
        private byte[] homeIdField;
        
        private bool isDisabledField;
        
        private bool isDeletedField;
        
        private Permission[] permissionsField;

		public string GetName() { return Name; }
		public void SetName( string name ) { Name = name; }

		public string GetCommonName() { return CommonName; }
		public void SetCommonName( string commonName ) { CommonName = commonName; }

		public string GetFirstName() { return FirstName; }
		public void SetFirstName( string firstName ) { FirstName = firstName; }

		public string GetLastName() { return LastName; }
		public void SetLastName( string lastName ) { LastName = lastName; }

		public string GetDisplayName() { return DisplayName; }
		public void SetDisplayName( string displayName ) { DisplayName = displayName; }

		public string GetEMailAddress() { return EMailAddress; }
		public void SetEMailAddress( string emailAddress ) { EMailAddress = emailAddress; }

		public int GetId() { return Id; }
		public void SetId( int id ) { Id = id; }

		public int GetHomeSId() { return HomeSpaceId; }
		public void SetHomeSId( int homeSId ) { HomeSpaceId = homeSId; }

		public Guid GetHomeGuid() { return HomeGuid; }
		public void SetHomeGuid( Guid homeGuid ) { HomeGuid = homeGuid; }

		public bool GetIsDisabled() { return IsDisabled; }
		public bool GetIsDeleted() { return IsDeleted; }

        public int HomeSpaceId
        {
	        get { return ((homeSIdField != null) ? homeSIdField.Value : -1); }
	        set { homeSIdField = value; }
        }

        public Guid HomeGuid
        {
			get { Guid homeId = (this.homeIdField != null) ? new Guid(this.homeIdField) : Guid.Empty; return homeId; }
			set { this.homeIdField = value.ToByteArray(); }
        }

		public IStringList GetPermissionList()
		{
			StringList permissionList = new StringList();
			if ( this.Permissions != null )
			{
				string permissionType = "";
				string permissionSpecType = "";

				foreach ( Permission	permission in this.Permissions )
				{
					permissionType = "";
					permissionSpecType = "";
					if ( permission is NewRootOccurrenceTypePermission )
					{
						NewRootOccurrenceTypePermission newRootOccurrenceTypePermission = permission as NewRootOccurrenceTypePermission;
						permissionType = __PermissionTypeNewRootOccurrence;
						permissionSpecType = newRootOccurrenceTypePermission.Type.Name;
					}

					if ( permissionSpecType.Length > 0 )
					{
						permissionList.Add( FormatPermissionUri( permissionType, permissionSpecType ) );
					}
				}
			}
			return permissionList;
		}

		static private string FormatPermissionUri( string permissionType, string permissionSpecificType )
		{
			return __PermissionSchema + "/" + permissionType + "/" + permissionSpecificType;
		}

    public string Name {
        get {
            return this.nameField;
        }
        set {
            this.nameField = value;
        }
    }

    public string CommonName {
        get {
            return this.commonNameField;
        }
        set {
            this.commonNameField = value;
        }
    }

    public string FirstName {
        get {
            return this.firstNameField;
        }
        set {
            this.firstNameField = value;
        }
    }

    public string LastName {
        get {
            return this.lastNameField;
        }
        set {
            this.lastNameField = value;
        }
    }

    public string DisplayName {
        get {
            return this.displayNameField;
        }
        set {
            this.displayNameField = value;
        }
    }

    public string EMailAddress {
        get {
            return this.eMailAddressField;
        }
        set {
            this.eMailAddressField = value;
        }
    }

    public int Id {
        get {
            return this.idField;
        }
        set {
            this.idField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
    public int? HomeSId {
        get {
            return this.homeSIdField;
        }
        set {
            this.homeSIdField = value;
        }
    }

    [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", IsNullable=true)]
    public byte[] HomeId {
        get {
            return this.homeIdField;
        }
        set {
            this.homeIdField = value;
        }
    }

    public bool IsDisabled {
        get {
            return this.isDisabledField;
        }
        set {
            this.isDisabledField = value;
        }
    }

    public bool IsDeleted {
        get {
            return this.isDeletedField;
        }
        set {
            this.isDeletedField = value;
        }
    }

    public Permission[] Permissions {
        get {
            return this.permissionsField;
        }
        set {
            this.permissionsField = value;
        }
    }
    static private string __PermissionSchema = "http://schemas.elnerex.com/Denali/User/Permission";
    static private string __PermissionTypeNewRootOccurrence = "NewRootOccurrence";
}
}
