namespace Meldato {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class LicensingRes {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LicensingRes() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Meldato.LicensingRes", typeof(LicensingRes).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string str_egc_header_edrpou {
            get {
                return ResourceManager.GetString("str_egc_header_edrpou", resourceCulture);
            }
        }
        
        internal static string str_egc_header_lic_actdate {
            get {
                return ResourceManager.GetString("str_egc_header_lic_actdate", resourceCulture);
            }
        }
        
        internal static string str_egc_header_lic_deactdate {
            get {
                return ResourceManager.GetString("str_egc_header_lic_deactdate", resourceCulture);
            }
        }
        
        internal static string str_egc_header_lic_edrpou {
            get {
                return ResourceManager.GetString("str_egc_header_lic_edrpou", resourceCulture);
            }
        }
        
        internal static string str_egc_header_lic_valid {
            get {
                return ResourceManager.GetString("str_egc_header_lic_valid", resourceCulture);
            }
        }
        
        internal static string str_egc_header_name {
            get {
                return ResourceManager.GetString("str_egc_header_name", resourceCulture);
            }
        }
        
        internal static string str_egc_header_order_date {
            get {
                return ResourceManager.GetString("str_egc_header_order_date", resourceCulture);
            }
        }
        
        internal static string str_error_adding_oldstyle_license {
            get {
                return ResourceManager.GetString("str_error_adding_oldstyle_license", resourceCulture);
            }
        }
        
        internal static string str_error_no_lic_database {
            get {
                return ResourceManager.GetString("str_error_no_lic_database", resourceCulture);
            }
        }
        
        internal static string str_error_parsing_oldstyle_license {
            get {
                return ResourceManager.GetString("str_error_parsing_oldstyle_license", resourceCulture);
            }
        }
        
        internal static string str_error_parsing_oldstyle_license_date {
            get {
                return ResourceManager.GetString("str_error_parsing_oldstyle_license_date", resourceCulture);
            }
        }
        
        internal static string str_error_parsing_oldstyle_license_ecz {
            get {
                return ResourceManager.GetString("str_error_parsing_oldstyle_license_ecz", resourceCulture);
            }
        }
        
        internal static string str_error_parsing_oldstyle_license_free {
            get {
                return ResourceManager.GetString("str_error_parsing_oldstyle_license_free", resourceCulture);
            }
        }
        
        internal static string str_licadd_error_email_invalid {
            get {
                return ResourceManager.GetString("str_licadd_error_email_invalid", resourceCulture);
            }
        }
        
        internal static string str_licadd_error_login_exists {
            get {
                return ResourceManager.GetString("str_licadd_error_login_exists", resourceCulture);
            }
        }
        
        internal static string str_licadd_error_no_customer {
            get {
                return ResourceManager.GetString("str_licadd_error_no_customer", resourceCulture);
            }
        }
        
        internal static string str_licadd_error_no_edrpou {
            get {
                return ResourceManager.GetString("str_licadd_error_no_edrpou", resourceCulture);
            }
        }
        
        internal static string str_licadd_error_no_email {
            get {
                return ResourceManager.GetString("str_licadd_error_no_email", resourceCulture);
            }
        }
        
        internal static string str_licadd_error_no_login {
            get {
                return ResourceManager.GetString("str_licadd_error_no_login", resourceCulture);
            }
        }
        
        internal static string str_licadd_error_no_name {
            get {
                return ResourceManager.GetString("str_licadd_error_no_name", resourceCulture);
            }
        }
        
        internal static string str_licadd_error_no_password {
            get {
                return ResourceManager.GetString("str_licadd_error_no_password", resourceCulture);
            }
        }
        
        internal static string str_licadd_error_passwords_are_different {
            get {
                return ResourceManager.GetString("str_licadd_error_passwords_are_different", resourceCulture);
            }
        }
        
        internal static string str_licadd_error_savetodb {
            get {
                return ResourceManager.GetString("str_licadd_error_savetodb", resourceCulture);
            }
        }
        
        internal static string str_message_box_title {
            get {
                return ResourceManager.GetString("str_message_box_title", resourceCulture);
            }
        }
    }
}
