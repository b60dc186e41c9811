using System;
using System.Runtime.InteropServices;

namespace Elnerex.Denali.Client
{
    /// <summary>
    /// Publishes the properties and methods of the Denali Connectivity Application Layer.
    /// </summary>
    [Guid("E1A521BF-0028-469F-8B51-F5C2BC438E6F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDenaliApplication
    {
        /// <summary>
        /// Sets the target directory location to save cache metadata.
        /// </summary>
        /// <param name="path">The directory to save cache metadata.</param>
        void SetCacheDirectory(string path);
        /// <summary>
        /// Member order fixes the COM vtable slots. Reordering or inserting members breaks clients
        /// compiled against this interface.
        /// </summary>
        void SetExternalBinariesDirectory(string path);

        /// <summary>
        /// Sets the location of the configuration file that contains Provider
        /// runtime settings.
        /// </summary>
        /// <param name="path">Location of the Provider configuration file.</param>
        void SetCustomParametersPath(string path);

        /// <summary>
        /// Sets the diagnostics logging settings.
        /// </summary>
        /// <param name="logDirectoryPath">Location to save the diagnostics log file.</param>
        /// <param name="isEnabled">The logging on/off setting.</param>
        /// <param name="isIncludeAll">Include or exclude Categories settings.</param>
        /// <param name="logLevel">LogLevel details to record in the logs.</param>
        /// <param name="includedCategoryList">Category list to either exclude or include (dependent on isIncludeAll).</param>
        /// <param name="excludedCategoryList">Category list of Categories never to log.</param>
        void SetLogSettings(string logDirectoryPath, bool isEnabled, bool isIncludeAll, LogLevel logLevel, IStringList includedCategoryList, IStringList excludedCategoryList);
        
        /// <summary>
        /// Sets a custom attribute to be "private" so that changes to the attribute value are personal and not shared.
        /// </summary>
        /// <param name="attributeUri">The wire format uri and attribute in the form schemas.scheme.com/path#name</param>
        /// <param name="isPrivate">True if the attribute is to be handled as private, false for public</param>
        void SetCustomAttributeIsPersonalized(string attributeUri, bool isPrivate);

        /// <summary>
        /// Under default COM interop marshaling, the byte array crosses as a SAFEARRAY of bytes.
        /// </summary>
        void AddSchema(byte[] schemaBytes);

        void InitializeSchemas();
    }
}
