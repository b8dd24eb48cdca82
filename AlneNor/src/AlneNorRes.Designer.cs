namespace AlneNor {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class AlneNorRes {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AlneNorRes() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("AlneNor.AlneNorRes", typeof(AlneNorRes).Assembly);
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
        
        internal static string err_invalid_lei {
            get {
                return ResourceManager.GetString("err_invalid_lei", resourceCulture);
            }
        }
        
        internal static string msg_box_cancel {
            get {
                return ResourceManager.GetString("msg_box_cancel", resourceCulture);
            }
        }
        
        internal static string msg_box_no {
            get {
                return ResourceManager.GetString("msg_box_no", resourceCulture);
            }
        }
        
        internal static string msg_box_ok {
            get {
                return ResourceManager.GetString("msg_box_ok", resourceCulture);
            }
        }
        
        internal static string msg_box_yes {
            get {
                return ResourceManager.GetString("msg_box_yes", resourceCulture);
            }
        }
        
        internal static string osobl {
            get {
                return ResourceManager.GetString("osobl", resourceCulture);
            }
        }
        
        internal static string print_corp_cp {
            get {
                return ResourceManager.GetString("print_corp_cp", resourceCulture);
            }
        }
        
        internal static string print_corp_cp_row {
            get {
                return ResourceManager.GetString("print_corp_cp_row", resourceCulture);
            }
        }
        
        internal static string print_corp_registr {
            get {
                return ResourceManager.GetString("print_corp_registr", resourceCulture);
            }
        }
        
        internal static string print_corp_registr_row {
            get {
                return ResourceManager.GetString("print_corp_registr_row", resourceCulture);
            }
        }
        
        internal static string print_file {
            get {
                return ResourceManager.GetString("print_file", resourceCulture);
            }
        }
        
        internal static string print_org_cont {
            get {
                return ResourceManager.GetString("print_org_cont", resourceCulture);
            }
        }
        
        internal static string print_org_cont_f {
            get {
                return ResourceManager.GetString("print_org_cont_f", resourceCulture);
            }
        }
        
        internal static string print_org_cont_row {
            get {
                return ResourceManager.GetString("print_org_cont_row", resourceCulture);
            }
        }
        
        internal static string print_org_cship {
            get {
                return ResourceManager.GetString("print_org_cship", resourceCulture);
            }
        }
        
        internal static string print_org_cship_row {
            get {
                return ResourceManager.GetString("print_org_cship_row", resourceCulture);
            }
        }
        
        internal static string print_org_cship_ur_row {
            get {
                return ResourceManager.GetString("print_org_cship_ur_row", resourceCulture);
            }
        }
        
        internal static string print_org_filia {
            get {
                return ResourceManager.GetString("print_org_filia", resourceCulture);
            }
        }
        
        internal static string print_org_filia_row {
            get {
                return ResourceManager.GetString("print_org_filia_row", resourceCulture);
            }
        }
        
        internal static string print_org_zasn {
            get {
                return ResourceManager.GetString("print_org_zasn", resourceCulture);
            }
        }
        
        internal static string print_org_zasn_row {
            get {
                return ResourceManager.GetString("print_org_zasn_row", resourceCulture);
            }
        }
        
        internal static string print_org_zasn_ur_row {
            get {
                return ResourceManager.GetString("print_org_zasn_ur_row", resourceCulture);
            }
        }
        
        internal static string print_vla_cship {
            get {
                return ResourceManager.GetString("print_vla_cship", resourceCulture);
            }
        }
        
        internal static string print_vla_cship_row {
            get {
                return ResourceManager.GetString("print_vla_cship_row", resourceCulture);
            }
        }
        
        internal static string print_vla_register {
            get {
                return ResourceManager.GetString("print_vla_register", resourceCulture);
            }
        }
        
        internal static string print_vla_register_row {
            get {
                return ResourceManager.GetString("print_vla_register_row", resourceCulture);
            }
        }
        
        internal static string print_vla_res {
            get {
                return ResourceManager.GetString("print_vla_res", resourceCulture);
            }
        }
        
        internal static string print_vla_res_row {
            get {
                return ResourceManager.GetString("print_vla_res_row", resourceCulture);
            }
        }
        
        internal static string references {
            get {
                return ResourceManager.GetString("references", resourceCulture);
            }
        }
        
        internal static string str_application_title {
            get {
                return ResourceManager.GetString("str_application_title", resourceCulture);
            }
        }
        
        internal static string str_continue_question {
            get {
                return ResourceManager.GetString("str_continue_question", resourceCulture);
            }
        }
        
        internal static string str_delete_question {
            get {
                return ResourceManager.GetString("str_delete_question", resourceCulture);
            }
        }
        
        internal static string str_err_no_records {
            get {
                return ResourceManager.GetString("str_err_no_records", resourceCulture);
            }
        }
        
        internal static string str_err_not_licensed {
            get {
                return ResourceManager.GetString("str_err_not_licensed", resourceCulture);
            }
        }
        
        internal static string str_err_row {
            get {
                return ResourceManager.GetString("str_err_row", resourceCulture);
            }
        }
        
        internal static string str_err_something_wrong_with_report {
            get {
                return ResourceManager.GetString("str_err_something_wrong_with_report", resourceCulture);
            }
        }
        
        internal static string str_err_string_empty_field {
            get {
                return ResourceManager.GetString("str_err_string_empty_field", resourceCulture);
            }
        }
        
        internal static string str_err_string_empty_field_edrpou {
            get {
                return ResourceManager.GetString("str_err_string_empty_field_edrpou", resourceCulture);
            }
        }
        
        internal static string str_err_string_empty_field_reportdate {
            get {
                return ResourceManager.GetString("str_err_string_empty_field_reportdate", resourceCulture);
            }
        }
        
        internal static string str_err_string_field_length {
            get {
                return ResourceManager.GetString("str_err_string_field_length", resourceCulture);
            }
        }
        
        internal static string str_error_no_licensing_module {
            get {
                return ResourceManager.GetString("str_error_no_licensing_module", resourceCulture);
            }
        }
        
        internal static string str_message_box_title {
            get {
                return ResourceManager.GetString("str_message_box_title", resourceCulture);
            }
        }
        
        internal static string str_no_company_selected {
            get {
                return ResourceManager.GetString("str_no_company_selected", resourceCulture);
            }
        }
        
        internal static string str_question_save_report {
            get {
                return ResourceManager.GetString("str_question_save_report", resourceCulture);
            }
        }
        
        internal static string str_stg_file_filter {
            get {
                return ResourceManager.GetString("str_stg_file_filter", resourceCulture);
            }
        }
        
        internal static string str_stg_open_file_title {
            get {
                return ResourceManager.GetString("str_stg_open_file_title", resourceCulture);
            }
        }
        
        internal static string str_stg_report_exists {
            get {
                return ResourceManager.GetString("str_stg_report_exists", resourceCulture);
            }
        }
        
        internal static string str_stg_save_file_title {
            get {
                return ResourceManager.GetString("str_stg_save_file_title", resourceCulture);
            }
        }
        
        internal static string str_table_add_row {
            get {
                return ResourceManager.GetString("str_table_add_row", resourceCulture);
            }
        }
        
        internal static string str_table_edit_row {
            get {
                return ResourceManager.GetString("str_table_edit_row", resourceCulture);
            }
        }
    }
}
