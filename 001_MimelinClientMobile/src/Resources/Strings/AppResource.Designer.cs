namespace Mimelin.Client.Mobile.Resources.Strings {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal class AppResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AppResource() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Mimelin.Client.Mobile.Resources.Strings.AppResource", typeof(AppResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string about_us_page_company_description {
            get {
                return ResourceManager.GetString("about_us_page_company_description", resourceCulture);
            }
        }
        
        internal static string about_us_page_company_title {
            get {
                return ResourceManager.GetString("about_us_page_company_title", resourceCulture);
            }
        }
        
        internal static string about_us_page_description {
            get {
                return ResourceManager.GetString("about_us_page_description", resourceCulture);
            }
        }
        
        internal static string common_for_more_info {
            get {
                return ResourceManager.GetString("common_for_more_info", resourceCulture);
            }
        }

        internal static string common_open_browser_url_confirmation_action {
            get {
                return ResourceManager.GetString("common_open_browser_url_confirmation_action", resourceCulture);
            }
        }
        
        internal static string common_open_browser_url_confirmation_cancel {
            get {
                return ResourceManager.GetString("common_open_browser_url_confirmation_cancel", resourceCulture);
            }
        }
        
        internal static string common_open_browser_url_confirmation_message {
            get {
                return ResourceManager.GetString("common_open_browser_url_confirmation_message", resourceCulture);
            }
        }
        
        internal static string common_open_browser_url_confirmation_Title {
            get {
                return ResourceManager.GetString("common_open_browser_url_confirmation_Title", resourceCulture);
            }
        }
        
        internal static string contact_us_page_description {
            get {
                return ResourceManager.GetString("contact_us_page_description", resourceCulture);
            }
        }
        
        internal static string contact_us_page_for_cyprus {
            get {
                return ResourceManager.GetString("contact_us_page_for_cyprus", resourceCulture);
            }
        }
        
        internal static string contact_us_page_for_greece {
            get {
                return ResourceManager.GetString("contact_us_page_for_greece", resourceCulture);
            }
        }
        
        internal static string contact_us_page_title {
            get {
                return ResourceManager.GetString("contact_us_page_title", resourceCulture);
            }
        }
        
        internal static string contracted_plans_page_assist_america {
            get {
                return ResourceManager.GetString("contracted_plans_page_assist_america", resourceCulture);
            }
        }
        
        internal static string contracted_plans_page_description {
            get {
                return ResourceManager.GetString("contracted_plans_page_description", resourceCulture);
            }
        }
        
        internal static string contracted_plans_page_diagnostic_centers {
            get {
                return ResourceManager.GetString("contracted_plans_page_diagnostic_centers", resourceCulture);
            }
        }
        
        internal static string contracted_plans_page_doctors {
            get {
                return ResourceManager.GetString("contracted_plans_page_doctors", resourceCulture);
            }
        }
        
        internal static string contracted_plans_page_health_proposals {
            get {
                return ResourceManager.GetString("contracted_plans_page_health_proposals", resourceCulture);
            }
        }
        
        internal static string contracted_plans_page_hospitals {
            get {
                return ResourceManager.GetString("contracted_plans_page_hospitals", resourceCulture);
            }
        }
        
        internal static string contracted_plans_page_nursing {
            get {
                return ResourceManager.GetString("contracted_plans_page_nursing", resourceCulture);
            }
        }
        
        internal static string contracted_plans_page_physicians {
            get {
                return ResourceManager.GetString("contracted_plans_page_physicians", resourceCulture);
            }
        }
        
        internal static string online_documents_page_anual_check {
            get {
                return ResourceManager.GetString("online_documents_page_anual_check", resourceCulture);
            }
        }
        
        internal static string online_documents_page_aplha_feel {
            get {
                return ResourceManager.GetString("online_documents_page_aplha_feel", resourceCulture);
            }
        }
        
        internal static string online_documents_page_critical_illness {
            get {
                return ResourceManager.GetString("online_documents_page_critical_illness", resourceCulture);
            }
        }
        
        internal static string online_documents_page_employers_liability {
            get {
                return ResourceManager.GetString("online_documents_page_employers_liability", resourceCulture);
            }
        }
        
        internal static string online_documents_page_incompetence {
            get {
                return ResourceManager.GetString("online_documents_page_incompetence", resourceCulture);
            }
        }
        
        internal static string online_documents_page_inpatient {
            get {
                return ResourceManager.GetString("online_documents_page_inpatient", resourceCulture);
            }
        }
        
        internal static string online_documents_page_lady_plan {
            get {
                return ResourceManager.GetString("online_documents_page_lady_plan", resourceCulture);
            }
        }
        
        internal static string online_documents_page_loss_income {
            get {
                return ResourceManager.GetString("online_documents_page_loss_income", resourceCulture);
            }
        }
        
        internal static string online_documents_page_motor_claim {
            get {
                return ResourceManager.GetString("online_documents_page_motor_claim", resourceCulture);
            }
        }
        
        internal static string online_documents_page_outpatient {
            get {
                return ResourceManager.GetString("online_documents_page_outpatient", resourceCulture);
            }
        }
        
        internal static string online_documents_page_personal_accident {
            get {
                return ResourceManager.GetString("online_documents_page_personal_accident", resourceCulture);
            }
        }
        
        internal static string online_documents_page_property_claim {
            get {
                return ResourceManager.GetString("online_documents_page_property_claim", resourceCulture);
            }
        }
        
        internal static string online_documents_page_public_liability {
            get {
                return ResourceManager.GetString("online_documents_page_public_liability", resourceCulture);
            }
        }
        
        internal static string online_documents_page_referral_form {
            get {
                return ResourceManager.GetString("online_documents_page_referral_form", resourceCulture);
            }
        }
        
        internal static string online_documents_page_temp_total_disability {
            get {
                return ResourceManager.GetString("online_documents_page_temp_total_disability", resourceCulture);
            }
        }
        
        internal static string online_documents_page_yacht {
            get {
                return ResourceManager.GetString("online_documents_page_yacht", resourceCulture);
            }
        }
        
        internal static string road_assistance_car_accident_description {
            get {
                return ResourceManager.GetString("road_assistance_car_accident_description", resourceCulture);
            }
        }
        
        internal static string road_assistance_car_accident_title {
            get {
                return ResourceManager.GetString("road_assistance_car_accident_title", resourceCulture);
            }
        }
        
        internal static string road_assistance_inpatient_claim_title {
            get {
                return ResourceManager.GetString("road_assistance_inpatient_claim_title", resourceCulture);
            }
        }
        
        internal static string road_assistance_outpatient_claim_title {
            get {
                return ResourceManager.GetString("road_assistance_outpatient_claim_title", resourceCulture);
            }
        }
        
        internal static string road_assistance_tech_assistance_description {
            get {
                return ResourceManager.GetString("road_assistance_tech_assistance_description", resourceCulture);
            }
        }
        
        internal static string road_assistance_tech_assistance_title {
            get {
                return ResourceManager.GetString("road_assistance_tech_assistance_title", resourceCulture);
            }
        }
        
        internal static string road_assistance_title {
            get {
                return ResourceManager.GetString("road_assistance_title", resourceCulture);
            }
        }
        
        internal static string tabbed_contact_us_title {
            get {
                return ResourceManager.GetString("tabbed_contact_us_title", resourceCulture);
            }
        }
        
        internal static string tabbed_help_line_title {
            get {
                return ResourceManager.GetString("tabbed_help_line_title", resourceCulture);
            }
        }
        
        internal static string tabbed_home_title {
            get {
                return ResourceManager.GetString("tabbed_home_title", resourceCulture);
            }
        }
        
        internal static string text_language {
            get {
                return ResourceManager.GetString("text_language", resourceCulture);
            }
        }
        
        internal static string uri_car_accident {
            get {
                return ResourceManager.GetString("uri_car_accident", resourceCulture);
            }
        }
        
        internal static string uri_contact_details {
            get {
                return ResourceManager.GetString("uri_contact_details", resourceCulture);
            }
        }
        
        internal static string uri_contracted_centers {
            get {
                return ResourceManager.GetString("uri_contracted_centers", resourceCulture);
            }
        }
        
        internal static string uri_customer_portal {
            get {
                return ResourceManager.GetString("uri_customer_portal", resourceCulture);
            }
        }
        
        internal static string uri_insurance {
            get {
                return ResourceManager.GetString("uri_insurance", resourceCulture);
            }
        }
        
        internal static string uri_online_documents {
            get {
                return ResourceManager.GetString("uri_online_documents", resourceCulture);
            }
        }
        
        internal static string uri_online_forms {
            get {
                return ResourceManager.GetString("uri_online_forms", resourceCulture);
            }
        }
        
        internal static string uri_our_company {
            get {
                return ResourceManager.GetString("uri_our_company", resourceCulture);
            }
        }
        
        internal static string uri_shop_assistance {
            get {
                return ResourceManager.GetString("uri_shop_assistance", resourceCulture);
            }
        }
        
        internal static string url_car_accident {
            get {
                return ResourceManager.GetString("url_car_accident", resourceCulture);
            }
        }
        
        internal static string url_contact_details {
            get {
                return ResourceManager.GetString("url_contact_details", resourceCulture);
            }
        }
        
        internal static string url_contracted_centers {
            get {
                return ResourceManager.GetString("url_contracted_centers", resourceCulture);
            }
        }
        
        internal static string url_customer_portal {
            get {
                return ResourceManager.GetString("url_customer_portal", resourceCulture);
            }
        }
        
        internal static string url_insurance_products {
            get {
                return ResourceManager.GetString("url_insurance_products", resourceCulture);
            }
        }
        
        internal static string url_online_documents {
            get {
                return ResourceManager.GetString("url_online_documents", resourceCulture);
            }
        }
        
        internal static string url_online_forms {
            get {
                return ResourceManager.GetString("url_online_forms", resourceCulture);
            }
        }
        
        internal static string url_our_company {
            get {
                return ResourceManager.GetString("url_our_company", resourceCulture);
            }
        }
        
        internal static string url_shop_assistance {
            get {
                return ResourceManager.GetString("url_shop_assistance", resourceCulture);
            }
        }
    }
}
