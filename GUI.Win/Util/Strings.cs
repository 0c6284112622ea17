namespace GUI.Win.Util
{
    /// <summary>
    /// Tags of the texts the vault and settings pages translate. Each tag's value is its own
    /// name; the shipped catalogs map it to the text.
    /// </summary>
    public static class Strings
    {
        /// <summary>
        /// Each value equals its name through nameof. Renaming a constant changes the key searched
        /// for in the catalogs, so the catalogs must change with it. A constant nobody uses, or a
        /// key missing from the catalogs, is not caught when building.
        /// </summary>
        public const string General__done = nameof(General__done);
        public const string General__get_started = nameof(General__get_started);
        /// <summary>
        /// Tags for setting up and confirming the master password, importing, and the setup
        /// screens. The double underscore belongs to each key and must be kept as written.
        /// </summary>
        public const string PasswordManagement__confirm_master_password = nameof(PasswordManagement__confirm_master_password);
        public const string PasswordManagement__confirmation_must_match = nameof(PasswordManagement__confirmation_must_match);
        public const string PasswordManagement__create_master_password = nameof(PasswordManagement__create_master_password);
        public const string PasswordManagement__enter_master_password = nameof(PasswordManagement__enter_master_password);
        public const string PasswordManagement__enter_verification_password = nameof(PasswordManagement__enter_verification_password);
        public const string PasswordManagement__error_generic_with_explanation = nameof(PasswordManagement__error_generic_with_explanation);
        public const string PasswordManagement__error_import_chrome = nameof(PasswordManagement__error_import_chrome);
        public const string PasswordManagement__setup_complete_header = nameof(PasswordManagement__setup_complete_header);
        public const string PasswordManagement__setup_complete_header_2 = nameof(PasswordManagement__setup_complete_header_2);
        public const string PasswordManagement__setup_complete_ie_restart_explanation = nameof(PasswordManagement__setup_complete_ie_restart_explanation);
        public const string PasswordManagement__setup_complete_ie_restart_required = nameof(PasswordManagement__setup_complete_ie_restart_required);
        public const string PasswordManagement__setup_header_button = nameof(PasswordManagement__setup_header_button);
        public const string PasswordManagement__setup_imports_header = nameof(PasswordManagement__setup_imports_header);
        public const string PasswordManagement__setup_imports_header_2 = nameof(PasswordManagement__setup_imports_header_2);
        public const string PasswordManagement__setup_imports_header_2_plural = nameof(PasswordManagement__setup_imports_header_2_plural);
        public const string PasswordManagement__setup_imports_import_status = nameof(PasswordManagement__setup_imports_import_status);
        public const string PasswordManagement__setup_imports_skip = nameof(PasswordManagement__setup_imports_skip);
        public const string PasswordManagement__setup_start_header = nameof(PasswordManagement__setup_start_header);
        public const string PasswordManagement__setup_start_header_2 = nameof(PasswordManagement__setup_start_header_2);
        public const string PasswordManagement__setup_welcome_explanation_1 = nameof(PasswordManagement__setup_welcome_explanation_1);
        public const string PasswordManagement__setup_welcome_explanation_2 = nameof(PasswordManagement__setup_welcome_explanation_2);
        public const string PasswordManagement__setup_welcome_header_1 = nameof(PasswordManagement__setup_welcome_header_1);
        public const string PasswordManagement__setup_welcome_header_2 = nameof(PasswordManagement__setup_welcome_header_2);
        /// <summary>
        /// Tags for the vault unlock screen: button, header, message and the input's watermark.
        /// </summary>
        public const string Vault_unlock_button = nameof(Vault_unlock_button);
        public const string Vault_unlock_header = nameof(Vault_unlock_header);
        public const string Vault_unlock_msg = nameof(Vault_unlock_msg);
        public const string Vault_unlock_watermark = nameof(Vault_unlock_watermark);
        /// <summary>
        /// These keys are looked up by name exactly as written, so they keep their spelling.
        /// </summary>
        public const string StringParameterless_SH1 = nameof(StringParameterless_SH1);
        public const string StringParameterless_SH2 = nameof(StringParameterless_SH2);
        public const string StringParameterless_SH3 = nameof(StringParameterless_SH3);
        public const string StringParameterless_SH4 = nameof(StringParameterless_SH4);
        public const string StringParameterless_SH5 = nameof(StringParameterless_SH5);
        public const string StringParameterless_SH6 = nameof(StringParameterless_SH6);
        public const string StringParameterless_SN2 = nameof(StringParameterless_SN2);
        public const string StringParameterless_SN3 = nameof(StringParameterless_SN3);
        public const string StringParameterless_SN4 = nameof(StringParameterless_SN4);
        public const string StringParameterless_SN5 = nameof(StringParameterless_SN5);
        public const string StringParameterless_SN6 = nameof(StringParameterless_SN6);
    }
}
