/*
 * Holds the web service addresses that the SOAP proxies read, through one shared instance. Each
 * property looks up an application-scoped setting by its own name in the configuration file. When
 * the file has no such entry, the value in the property's DefaultSettingValue attribute is used
 * instead.
 */
namespace MineNor.Properties {


    /// <summary>
    /// The web service addresses of the proxies (MineNor.exe.config, applicationSettings).
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        /// <summary>
        /// Built once by the static initializer and wrapped by Synchronized, so one instance can be
        /// read from several threads. Every caller of Default gets this same object.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        /// <summary>
        /// Read-only access to the shared instance. The VELTEVIKAdm and VELTEVIKCmn proxy
        /// constructors call it to set their Url.
        /// </summary>
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        /// <summary>
        /// The setting is application-scoped, so there is no setter and code can't change or save
        /// the value at run time. SpecialSetting.WebServiceUrl marks it as a service address.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/veltevikWeb/VELTEVIKSecurity.asmx")]
        public string MineNor_VELTEVIKSecurityProxy_VELTEVIKSecurity {
            get {
                // The key string must equal the property name. If the two drift apart, the indexer
                // finds no such setting and throws SettingsPropertyNotFoundException.
                return ((string)(this["MineNor_VELTEVIKSecurityProxy_VELTEVIKSecurity"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/veltevikWeb/VELTEVIKDms.asmx")]
        public string MineNor_VELTEVIKDmsProxy_VELTEVIKDms {
            get {
                return ((string)(this["MineNor_VELTEVIKDmsProxy_VELTEVIKDms"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/veltevikWeb/VELTEVIKCmn.asmx")]
        public string MineNor_VELTEVIKCmnProxy_VELTEVIKCmn {
            get {
                // Read by the VELTEVIKCmn constructor each time one is created. A proxy keeps the
                // address it read then, even if the setting later changes.
                return ((string)(this["MineNor_VELTEVIKCmnProxy_VELTEVIKCmn"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/veltevikWeb/VELTEVIKAdm.asmx")]
        public string MineNor_VELTEVIKAdmProxy_VELTEVIKAdm {
            get {
                // Read by the VELTEVIKAdm constructor to set its Url. This follows the same
                // name-keyed lookup as the other three properties.
                return ((string)(this["MineNor_VELTEVIKAdmProxy_VELTEVIKAdm"]));
            }
        }
    }
}
