using System;
using System.Xml;
using System.Xml.Serialization;
using System.Web.Services;
using System.Web.Services.Protocols;



namespace Elnerex.Denali.Client.SystemInformation
{
    /// <remarks/>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.elnerex.com/Denali/SystemInformation/2005")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
	[System.SerializableAttribute()]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Runtime.InteropServices.GuidAttribute("E1A521BF-0014-469F-8B51-F5C2BC438E6F")]
	public class SystemInformation : ISystemInformation {
		
		FeatureList _featureList = null;
		StringList _optionsList = null;
		StringList _reasonList = null;
		StringList _disabledFeatureList = null;
		StringPairList _customConfigurationList = null;
		
		StringList _occurrenceTypesList = null;
		
        public static string __ClientConfigurationSchema = "http://schemas.elnerex.com/Denali/ClientConfiguration"; //schema and namespace
        public static string __MaximumRequestSizePre80ElementName = "MaximumRequestSizeKB";
        public static string __MaximumRequestSizeElementName = "MaximumRequestSizeKB.8.0";
        public static string __ReasonElementName = "Reason";
        public static string __DisabledFeatureElementName = "DisabledFeature";
        public static string __CustomConfigurationElementName = "Custom";
        public static string __CustomConfigurationUriAttributeName = "Uri";
        public static string __CustomConfigurationValueAttributeName = "Value";
		
		private byte[] domainIdField;
		
		private byte[] stabilityOfSpaceIdField;
		
		private string runtimeVersionField;
		
		private string runtimeDirectoryField;
		
		private string runtimeConfigurationFileField;
		
		private string assemblyImageRuntimeVersionField;
		
		private string assemblyVersionField;
		
		private int assemblyVersionMajorField;
		
		private int assemblyVersionMinorField;
		
		private int assemblyVersionRevisionField;
		
		private int assemblyVersionBuildField;
		
		private string assemblyConfigurationFileField;
		
		private string assemblyNameField;
		
		private string assemblyCultureInfoField;
		
		private string domainStorageVersionField;
		
		private string domainStorageProductField;
		
		private Feature[] featuresField;
		
		private System.Xml.XmlQualifiedName[] occurrenceTypesField;
		
		private System.Xml.XmlQualifiedName[] extractsField;
		
		private string[] optionsField;
		
		private System.Xml.XmlElement clientField;
		
		public int GetAssemblyVersionMajor() {
			return this.AssemblyVersionMajor;
		}
		
		public void SetAssemblyVersionMajor(int assemblyVersionMajor) {
			this.AssemblyVersionMajor = assemblyVersionMajor;
		}
		
		public int GetAssemblyVersionMinor() {
			return this.AssemblyVersionMinor;
		}
		
		public int GetAssemblyVersionBuild() {
			return this.AssemblyVersionBuild;
		}
		
		public int GetAssemblyVersionRevision() {
			return this.AssemblyVersionRevision;
		}
		
		public string GetAssemblyVersion() {
			return this.AssemblyVersion;
		}
		
		public string GetDomainStorageProduct() {
			return this.DomainStorageProduct;
		}

		public string GetDomainStorageVersion() {
			return this.DomainStorageVersion;
		}

		public int GetMaximumRequestSizeKB() {
			return this.MaximumRequestSizeKB;
		}

		public int GetMaximumRequestSizeKBPre80() {
			return this.MaximumRequestSizeKBPre80;
		}
        #region Flow control Feature parameters

        public int MaximumRequestSizeKB
        {
            get
            {
                return GetIntElementByName(SystemInformation.__MaximumRequestSizeElementName,
                    this.MaximumRequestSizeKBPre80);
            }
        }

        public int MaximumRequestSizeKBPre80
        {
            get
            {
                return GetIntElementByName(SystemInformation.__MaximumRequestSizePre80ElementName,
                    2033);
            }
        }

        private int GetIntElementByName(string tagName, int defaultValue)
        {
            int result = defaultValue;
            if (this.clientField != null)
            {
                XmlNode node = this.clientField.GetElementsByTagName(tagName)[0];
                if (node != null)
                {
                    string nodeInner = node.InnerText;
                    if (nodeInner != string.Empty)
                    {
                        result = int.Parse(nodeInner);
                    }
                }
            }

            return result;
        }

        #endregion

        /// <remarks/>
        public IFeatureList GetFeatureList()
        {
            return this.FeaturesList;
        }
        /// <remarks/>
        public IStringList GetOptionList()
        {
            return this.OptionList;
        }

        /// <remarks/>
        public IStringList GetReasonList()
        {
            return this.ReasonList;
        }

        /// <remarks/>
        public IStringList GetDisabledFeatureList()
        {
            return this.DisabledFeatureList;
        }
        
        /// <remarks/>
        public IStringPairList GetCustomConfigurationList()
        {
            return this.CustomConfigurationList;
        }

        /// <remarks/>
        public IStringList GetOccurrenceTypesList()
        {
            return this.OccurrenceTypesList;
        }
        
        /// <remarks/>
        public System.Guid GetDomainId()
        {
            if (this.DomainId == null)
            {
                return System.Guid.Empty;
            }

            return new System.Guid(this.DomainId);
        }
        
        /// <remarks/>
        public System.Guid GetStabilityId()
        {
            if (this.StabilityOfSpaceId == null)
            {
                return System.Guid.Empty;
            }

            return new System.Guid(this.StabilityOfSpaceId);
        }

        /// <remarks/>
        public IFeatureList FeaturesList
        {
            get
            {
                if (this._featureList == null)
                {
                    this._featureList = new FeatureList();
                    if (this.featuresField != null)
                    {
                        foreach (Feature f in this.featuresField)
                        {
                            this._featureList.Add(f);
                        }
                    }
                }
                return this._featureList;
            }
        }

        /// <remarks/>
        public IStringList OptionList
        {
            get
            {
                if (this._optionsList == null)
                {
                    this._optionsList = new StringList();
                    if (this.optionsField != null)
                    {
                        foreach (string o in this.optionsField)
                        {
                            this._optionsList.Add(o);
                        }
                    }
                }
                return this._optionsList;
            }
        }

        /// <remarks/>
        public IStringList ReasonList
        {
            get
            {
                if (this._reasonList == null)
                {
                    this._reasonList = new StringList();
                    if (this.clientField != null)
                    {
                        foreach (XmlNode nr in this.clientField.GetElementsByTagName(SystemInformation.__ReasonElementName))
                        {
                            string s = nr.InnerText;
                            if (s != string.Empty)
                            {
                                this._reasonList.Add(s);
                            }
                        }
                    }
                }
                return this._reasonList;
            }
        }

        /// <remarks/>
        public IStringList DisabledFeatureList
        {
            get
            {
                if (this._disabledFeatureList == null)
                {
                    this._disabledFeatureList = new StringList();
                    if (this.clientField != null)
                    {
                        foreach (XmlNode nr in this.clientField.GetElementsByTagName(SystemInformation.__DisabledFeatureElementName))
                        {
                            string s = nr.InnerText;
                            if (s != string.Empty)
                            {
                                this._disabledFeatureList.Add(s);
                            }
                        }
                    }
                }
                return this._disabledFeatureList;
            }
        }
        
        /// <remarks/>
        public IStringPairList CustomConfigurationList
        {
            get 
            { 
                if (this._customConfigurationList == null)
                {
                    this._customConfigurationList = new StringPairList();
                    if (this.clientField != null)
                    {
                        foreach (XmlElement elem in this.clientField.GetElementsByTagName(SystemInformation.__CustomConfigurationElementName))
                        {
                            string uri = elem.GetAttribute(SystemInformation.__CustomConfigurationUriAttributeName);
                            string val = elem.GetAttribute(SystemInformation.__CustomConfigurationValueAttributeName);
                            if (uri != string.Empty)
                            {
                                this._customConfigurationList.Add(uri, val); // ok if value is empty string
                            }
                        }
                    }
                }

                return this._customConfigurationList; 
            }
        }

        /// <remarks/>
        public IStringList OccurrenceTypesList
        {
            get
            {
                if (this._occurrenceTypesList == null)
                {
                    this._occurrenceTypesList = new StringList();
                    if (this.occurrenceTypesField != null)
                    {
                        foreach (System.Xml.XmlQualifiedName ot in this.occurrenceTypesField)
                        {
                            string ns = ot.Namespace;
                            string name = ot.Name;
                            if ((ns != string.Empty) && (ns == "http://schemas.elnerex.com/Denali/Core/2005"))
                            {
                                this._occurrenceTypesList.Add(name);
                            }
                        }
                    }
                }
                return this._occurrenceTypesList;
            }
        }

        /// <remarks/>
        public string CustomConfigurationValues
        {
            get
            {
				string s = "";

                return s;
            }
        }

        /// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
		public byte[] DomainId {
			get {
				return this.domainIdField;
			}
			set {
				this.domainIdField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
		public byte[] StabilityOfSpaceId {
			get {
				return this.stabilityOfSpaceIdField;
			}
			set {
				this.stabilityOfSpaceIdField = value;
			}
		}
		
		/// <remarks/>
		public string RuntimeVersion {
			get {
				return this.runtimeVersionField;
			}
			set {
				this.runtimeVersionField = value;
			}
		}
		
		/// <remarks/>
		public string RuntimeDirectory {
			get {
				return this.runtimeDirectoryField;
			}
			set {
				this.runtimeDirectoryField = value;
			}
		}
		
		/// <remarks/>
		public string RuntimeConfigurationFile {
			get {
				return this.runtimeConfigurationFileField;
			}
			set {
				this.runtimeConfigurationFileField = value;
			}
		}
		
		/// <remarks/>
		public string AssemblyImageRuntimeVersion {
			get {
				return this.assemblyImageRuntimeVersionField;
			}
			set {
				this.assemblyImageRuntimeVersionField = value;
			}
		}
		
		/// <remarks/>
		public string AssemblyVersion {
			get {
				return this.assemblyVersionField;
			}
			set {
				this.assemblyVersionField = value;
			}
		}
		
		/// <remarks/>
		public int AssemblyVersionMajor {
			get {
				return this.assemblyVersionMajorField;
			}
			set {
				this.assemblyVersionMajorField = value;
			}
		}
		
		/// <remarks/>
		public int AssemblyVersionMinor {
			get {
				return this.assemblyVersionMinorField;
			}
			set {
				this.assemblyVersionMinorField = value;
			}
		}
		
		/// <remarks/>
		public int AssemblyVersionRevision {
			get {
				return this.assemblyVersionRevisionField;
			}
			set {
				this.assemblyVersionRevisionField = value;
			}
		}
		
		/// <remarks/>
		public int AssemblyVersionBuild {
			get {
				return this.assemblyVersionBuildField;
			}
			set {
				this.assemblyVersionBuildField = value;
			}
		}
		
		/// <remarks/>
		public string AssemblyConfigurationFile {
			get {
				return this.assemblyConfigurationFileField;
			}
			set {
				this.assemblyConfigurationFileField = value;
			}
		}
		
		/// <remarks/>
		public string AssemblyName {
			get {
				return this.assemblyNameField;
			}
			set {
				this.assemblyNameField = value;
			}
		}
		
		/// <remarks/>
		public string AssemblyCultureInfo {
			get {
				return this.assemblyCultureInfoField;
			}
			set {
				this.assemblyCultureInfoField = value;
			}
		}

		/// <remarks/>
		public string DomainStorageVersion {
			get {
				return this.domainStorageVersionField;
			}
			set {
				this.domainStorageVersionField = value;
			}
		}
		
		/// <remarks/>
		public string DomainStorageProduct {
			get {
				return this.domainStorageProductField;
			}
			set {
				this.domainStorageProductField = value;
			}
		}

		/// <remarks/>
		public Feature[] Features {
			get {
				return this.featuresField;
			}
			set {
				this.featuresField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlArrayItemAttribute("OccurrenceType")]
		public System.Xml.XmlQualifiedName[] OccurrenceTypes {
			get {
				return this.occurrenceTypesField;
			}
			set {
				this.occurrenceTypesField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlArrayItemAttribute("Extract")]
		public System.Xml.XmlQualifiedName[] Extracts {
			get {
				return this.extractsField;
			}
			set {
				this.extractsField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlArrayItemAttribute("OptionUri", DataType="anyURI")]
		public string[] Options {
			get {
				return this.optionsField;
			}
			set {
				this.optionsField = value;
			}
		}
		
		/// <remarks/>
		public System.Xml.XmlElement Client {
			get {
				return this.clientField;
			}
			set {
				this.clientField = value;
			}
		}
	}
}
