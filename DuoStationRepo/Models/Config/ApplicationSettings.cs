/*
 * Holds the application's configuration as plain objects. ApplicationSettings groups ten sections
 * of typed values, and ApplicationSettingsRaw mirrors the same ten sections with every value held
 * as a string. Every section property starts with a new instance, so a freshly built object has no
 * null section and each field starts at its stated default. On/off and choice fields are ints or
 * bools in the typed sections and strings such as "0", "1" or "false" in the raw ones, with
 * defaults that match field by field. Separate classes carry case-creation settings, a single
 * database string and a list of LDAP key/value pairs.
 */
using System.Collections.Generic;

namespace DuoStationRepo.Models.Config
{
    /// <summary>
    /// Root of the typed settings. Each section is created on construction, so a read such as
    /// settings.Layout.HeaderColor gives "dodgerblue" without a null check, unless a section has
    /// since been set to null.
    /// </summary>
    public class ApplicationSettings
    {
        /// <summary>
        /// Inside this namespace the simple name System resolves to the class declared below before
        /// the framework namespace, so code here that names framework types by full path must write
        /// global::System.
        /// </summary>
        public System System { get; set; } = new();
        public Show Show { get; set; } = new();
        public Actions Actions { get; set; } = new();
        public Cases Cases { get; set; } = new();
        public NewCase NewCase { get; set; } = new();
        public NewOrder NewOrder { get; set; } = new();
        public NewUserCase NewUserCase { get; set; } = new();
        public EditUserCase EditUserCase { get; set; } = new();
        public DeleteUserCase DeleteUserCase { get; set; } = new();
        public Layout Layout { get; set; } = new();
    }

    public class System
    {
        /// <summary>
        /// The language defaults to "en" and the three path and URL strings default to empty rather
        /// than null.
        /// </summary>
        public string DefaultLanguageID { get; set; } = "en";
        public string FileUploadPath { get; set; } = "";
        public string SystemPath { get; set; } = "";
        public string DocumentsURL { get; set; } = "";
        /// <summary>
        /// These ints start at 0, the value BoolParam names False.
        /// </summary>
        public int UseLoginCookies { get; set; }
        public int UseTranslations { get; set; }
        public int UseServices { get; set; }
    }

    public class Cases
    {
        /// <summary>
        /// These are plain ints rather than the enums in Constants.cs, so they can hold any int,
        /// including values that no enum member has.
        /// </summary>
        public int CaseFormatStyle { get; set; }
        public int DefaultCaseType { get; set; }
        public int DefaultCaseGroup { get; set; }
        public int UseApprovedDisapproved { get; set; }
        public string DefaultTimeForDueDate { get; set; } = "";
        /// <summary>
        /// This is the only bool in the section; its raw twin holds the string "0".
        /// </summary>
        public bool AllowManualDateTime { get; set; }
    }

    /// <summary>
    /// Thirteen int fields, all 0 by default: eight Icon fields and five fields named after the
    /// case forms.
    /// </summary>
    public class Show
    {
        public int IconNewCase { get; set; }
        public int IconCases { get; set; }
        public int IconInfo { get; set; }
        public int IconFAQ { get; set; }
        public int IconKB { get; set; }
        public int IconSearch { get; set; }
        public int IconDevices { get; set; }
        public int IconUsers { get; set; }
        public int NewCase { get; set; }
        public int NewOrder { get; set; }
        public int NewUser { get; set; }
        public int EditUser { get; set; }
        public int DeleteUser { get; set; }
    }

    /// <summary>
    /// Each text comes as an SV and an EN variant, and both start empty.
    /// </summary>
    public class Actions
    {
        public string NewCaseTextSV { get; set; } = "";
        public string NewCaseTextEN { get; set; } = "";
    }

    /// <summary>
    /// Thirteen Use fields, all 0 by default, are followed by text fields in SV and EN pairs that
    /// start empty.
    /// </summary>
    public class NewCase
    {
        public int UseLanguages { get; set; }
        public int UseReportedBy { get; set; }
        public int UseAssignedTo { get; set; }
        public int UseTelephone { get; set; }
        public int UseCaseType { get; set; }
        public int UseCaseCategory { get; set; }
        public int UseOrganisation { get; set; }
        public int UseCaseGroup { get; set; }
        public int UseCaseService { get; set; }
        public int UseCasePriority { get; set; }
        public int UseReferenceNumber { get; set; }
        public int UseDeviceName { get; set; }
        public int UseCaseDueDate { get; set; }
        public string ReferenceNumberInfoSV { get; set; } = "";
        public string ReferenceNumberInfoEN { get; set; } = "";
        public string TelephoneInfoSV { get; set; } = "";
        public string TelephoneInfoEN { get; set; } = "";
        public string DescriptionInfoSV { get; set; } = "";
        public string DescriptionInfoEN { get; set; } = "";
        public string HeaderSV { get; set; } = "";
        public string HeaderEN { get; set; } = "";
    }

    public class NewOrder
    {
        public int UseReferenceNumber { get; set; }
        public int UseOrganisation { get; set; }
        public int UseCaseDueDate { get; set; }
        /// <summary>
        /// This is the only field in the typed sections that starts at 1; NewOrderRaw mirrors it
        /// with "1".
        /// </summary>
        public int UseItems { get; set; } = 1;
        public string DeliveryToInfoSV { get; set; } = "";
        public string DeliveryToInfoEN { get; set; } = "";
        public string ReferenceNumberInfoSV { get; set; } = "";
        public string ReferenceNumberInfoEN { get; set; } = "";
        public string DescriptionInfoSV { get; set; } = "";
        public string DescriptionInfoEN { get; set; } = "";
        public string ItemsInfoSV { get; set; } = "";
        public string ItemsInfoEN { get; set; } = "";
        public string HeaderSV { get; set; } = "";
        public string HeaderEN { get; set; } = "";
    }

    /// <summary>
    /// Matches EditUserCase and DeleteUserCase field for field, except for the added UseItems flag
    /// and ItemsInfo pair.
    /// </summary>
    public class NewUserCase
    {
        public int UseNumber { get; set; }
        public int UseEmail { get; set; }
        public int UseDepartment { get; set; }
        public int UsePosition { get; set; }
        public int UseItems { get; set; }
        public int UseOrganisation { get; set; }
        public int UseReferenceNumber { get; set; }
        public int UseCaseDueDate { get; set; }
        public string NumberInfoSV { get; set; } = "";
        public string NumberInfoEN { get; set; } = "";
        public string ReferenceNumberInfoSV { get; set; } = "";
        public string ReferenceNumberInfoEN { get; set; } = "";
        public string DescriptionInfoSV { get; set; } = "";
        public string DescriptionInfoEN { get; set; } = "";
        public string ItemsInfoSV { get; set; } = "";
        public string ItemsInfoEN { get; set; } = "";
        public string HeaderSV { get; set; } = "";
        public string HeaderEN { get; set; } = "";
    }

    /// <summary>
    /// Has exactly the same fields as DeleteUserCase, so a field added to one has no counterpart in
    /// the other until added there too.
    /// </summary>
    public class EditUserCase
    {
        public int UseNumber { get; set; }
        public int UseEmail { get; set; }
        public int UseDepartment { get; set; }
        public int UsePosition { get; set; }
        public int UseOrganisation { get; set; }
        public int UseReferenceNumber { get; set; }
        public int UseCaseDueDate { get; set; }
        public string NumberInfoSV { get; set; } = "";
        public string NumberInfoEN { get; set; } = "";
        public string ReferenceNumberInfoSV { get; set; } = "";
        public string ReferenceNumberInfoEN { get; set; } = "";
        public string DescriptionInfoSV { get; set; } = "";
        public string DescriptionInfoEN { get; set; } = "";
        public string HeaderSV { get; set; } = "";
        public string HeaderEN { get; set; } = "";
    }

    public class DeleteUserCase
    {
        public int UseNumber { get; set; }
        public int UseEmail { get; set; }
        public int UseDepartment { get; set; }
        public int UsePosition { get; set; }
        public int UseOrganisation { get; set; }
        public int UseReferenceNumber { get; set; }
        public int UseCaseDueDate { get; set; }
        public string NumberInfoSV { get; set; } = "";
        public string NumberInfoEN { get; set; } = "";
        public string ReferenceNumberInfoSV { get; set; } = "";
        public string ReferenceNumberInfoEN { get; set; } = "";
        public string DescriptionInfoSV { get; set; } = "";
        public string DescriptionInfoEN { get; set; } = "";
        public string HeaderSV { get; set; } = "";
        public string HeaderEN { get; set; } = "";
    }

    public class Layout
    {
        /// <summary>
        /// Colors are held as name strings such as "dodgerblue" and "white", not as color values.
        /// </summary>
        public string HeaderColor { get; set; } = "dodgerblue";
        public string HeaderTextColor { get; set; } = "white";
        public string MainStyle { get; set; } = "light";
        /// <summary>
        /// DarkMode and MainStyle are separate fields, and nothing in this class keeps a dark mode
        /// paired with a matching style.
        /// </summary>
        public bool DarkMode { get; set; }
        /// <summary>
        /// The logo size is the string "1", not a number, in both this class and LayoutRaw.
        /// </summary>
        public string OrganisationLogoSize { get; set; } = "1";
        public string OrganisationLogoPath { get; set; } = "";
        public string OrganisationLogoPathDark { get; set; } = "";
    }

    /// <summary>
    /// String-only twin of ApplicationSettings with the same ten section names. Each section is its
    /// Raw counterpart, and property names and defaults match the typed class, so a field added to
    /// one side needs the same name and a matching default on the other to stay aligned.
    /// </summary>
    public class ApplicationSettingsRaw
    {
        public SystemRaw System { get; set; } = new SystemRaw();
        public ShowRaw Show { get; set; } = new ShowRaw();
        public ActionsRaw Actions { get; set; } = new ActionsRaw();
        public CasesRaw Cases { get; set; } = new CasesRaw();
        public NewCaseRaw NewCase { get; set; } = new NewCaseRaw();
        public NewOrderRaw NewOrder { get; set; } = new NewOrderRaw();
        public NewUserCaseRaw NewUserCase { get; set; } = new NewUserCaseRaw();
        public EditUserCaseRaw EditUserCase { get; set; } = new EditUserCaseRaw();
        public DeleteUserCaseRaw DeleteUserCase { get; set; } = new DeleteUserCaseRaw();
        public LayoutRaw Layout { get; set; } = new LayoutRaw();
    }

    public class SystemRaw
    {
        public string DefaultLanguageID { get; set; } = "en";
        public string FileUploadPath { get; set; } = "";
        public string SystemPath { get; set; } = "";
        public string DocumentsURL { get; set; } = "";
        /// <summary>
        /// Each "0" here turns into the typed default 0 through int.Parse; an empty or non-numeric
        /// string would make int.Parse throw.
        /// </summary>
        public string UseLoginCookies { get; set; } = "0";
        public string UseTranslations { get; set; } = "0";
        public string UseServices { get; set; } = "0";
    }

    public class CasesRaw
    {
        public string CaseFormatStyle { get; set; } = "0";
        public string DefaultCaseType { get; set; } = "0";
        public string DefaultCaseGroup { get; set; } = "0";
        public string UseApprovedDisapproved { get; set; } = "0";
        public string DefaultTimeForDueDate { get; set; } = "";
        /// <summary>
        /// Holds "0" while the typed field is a bool; bool.Parse accepts only true or false text,
        /// so bool.Parse on "0" throws.
        /// </summary>
        public string AllowManualDateTime { get; set; } = "0";
    }

    public class ShowRaw
    {
        public string IconNewCase { get; set; } = "0";
        public string IconCases { get; set; } = "0";
        public string IconInfo { get; set; } = "0";
        public string IconFAQ { get; set; } = "0";
        public string IconKB { get; set; } = "0";
        public string IconSearch { get; set; } = "0";
        public string IconDevices { get; set; } = "0";
        public string IconUsers { get; set; } = "0";
        public string NewCase { get; set; } = "0";
        public string NewOrder { get; set; } = "0";
        public string NewUser { get; set; } = "0";
        public string EditUser { get; set; } = "0";
        public string DeleteUser { get; set; } = "0";
    }

    public class ActionsRaw
    {
        public string NewCaseTextSV { get; set; } = "";
        public string NewCaseTextEN { get; set; } = "";
    }

    public class NewCaseRaw
    {
        public string UseLanguages { get; set; } = "0";
        public string UseReportedBy { get; set; } = "0";
        public string UseAssignedTo { get; set; } = "0";
        public string UseTelephone { get; set; } = "0";
        public string UseCaseType { get; set; } = "0";
        public string UseCaseCategory { get; set; } = "0";
        public string UseOrganisation { get; set; } = "0";
        public string UseCaseGroup { get; set; } = "0";
        public string UseCaseService { get; set; } = "0";
        public string UseCasePriority { get; set; } = "0";
        public string UseReferenceNumber { get; set; } = "0";
        public string UseDeviceName { get; set; } = "0";
        public string UseCaseDueDate { get; set; } = "0";
        public string ReferenceNumberInfoSV { get; set; } = "";
        public string ReferenceNumberInfoEN { get; set; } = "";
        public string TelephoneInfoSV { get; set; } = "";
        public string TelephoneInfoEN { get; set; } = "";
        public string DescriptionInfoSV { get; set; } = "";
        public string DescriptionInfoEN { get; set; } = "";
        public string HeaderSV { get; set; } = "";
        public string HeaderEN { get; set; } = "";
    }

    public class NewOrderRaw
    {
        public string UseReferenceNumber { get; set; } = "0";
        public string UseOrganisation { get; set; } = "0";
        public string UseCaseDueDate { get; set; } = "0";
        /// <summary>
        /// "1" here matches the typed NewOrder.UseItems default of 1, unlike the other raw Use
        /// fields, which start at "0".
        /// </summary>
        public string UseItems { get; set; } = "1";
        public string DeliveryToInfoSV { get; set; } = "";
        public string DeliveryToInfoEN { get; set; } = "";
        public string ReferenceNumberInfoSV { get; set; } = "";
        public string ReferenceNumberInfoEN { get; set; } = "";
        public string DescriptionInfoSV { get; set; } = "";
        public string DescriptionInfoEN { get; set; } = "";
        public string ItemsInfoSV { get; set; } = "";
        public string ItemsInfoEN { get; set; } = "";
        public string HeaderSV { get; set; } = "";
        public string HeaderEN { get; set; } = "";
    }

    public class NewUserCaseRaw
    {
        public string UseNumber { get; set; } = "0";
        public string UseEmail { get; set; } = "0";
        public string UseDepartment { get; set; } = "0";
        public string UsePosition { get; set; } = "0";
        /// <summary>
        /// NewUserCaseRaw keeps the extra UseItems and ItemsInfo fields of NewUserCase, and the
        /// edit and delete twins below lack them as their typed classes do.
        /// </summary>
        public string UseItems { get; set; } = "0";
        public string UseOrganisation { get; set; } = "0";
        public string UseReferenceNumber { get; set; } = "0";
        public string UseCaseDueDate { get; set; } = "0";
        public string NumberInfoSV { get; set; } = "";
        public string NumberInfoEN { get; set; } = "";
        public string ReferenceNumberInfoSV { get; set; } = "";
        public string ReferenceNumberInfoEN { get; set; } = "";
        public string DescriptionInfoSV { get; set; } = "";
        public string DescriptionInfoEN { get; set; } = "";
        public string ItemsInfoSV { get; set; } = "";
        public string ItemsInfoEN { get; set; } = "";
        public string HeaderSV { get; set; } = "";
        public string HeaderEN { get; set; } = "";
    }

    public class EditUserCaseRaw
    {
        public string UseNumber { get; set; } = "0";
        public string UseEmail { get; set; } = "0";
        public string UseDepartment { get; set; } = "0";
        public string UsePosition { get; set; } = "0";
        public string UseOrganisation { get; set; } = "0";
        public string UseReferenceNumber { get; set; } = "0";
        public string UseCaseDueDate { get; set; } = "0";
        public string NumberInfoSV { get; set; } = "";
        public string NumberInfoEN { get; set; } = "";
        public string ReferenceNumberInfoSV { get; set; } = "";
        public string ReferenceNumberInfoEN { get; set; } = "";
        public string DescriptionInfoSV { get; set; } = "";
        public string DescriptionInfoEN { get; set; } = "";
        public string HeaderSV { get; set; } = "";
        public string HeaderEN { get; set; } = "";
    }

    public class DeleteUserCaseRaw
    {
        public string UseNumber { get; set; } = "0";
        public string UseEmail { get; set; } = "0";
        public string UseDepartment { get; set; } = "0";
        public string UsePosition { get; set; } = "0";
        public string UseOrganisation { get; set; } = "0";
        public string UseReferenceNumber { get; set; } = "0";
        public string UseCaseDueDate { get; set; } = "0";
        public string NumberInfoSV { get; set; } = "";
        public string NumberInfoEN { get; set; } = "";
        public string ReferenceNumberInfoSV { get; set; } = "";
        public string ReferenceNumberInfoEN { get; set; } = "";
        public string DescriptionInfoSV { get; set; } = "";
        public string DescriptionInfoEN { get; set; } = "";
        public string HeaderSV { get; set; } = "";
        public string HeaderEN { get; set; } = "";
    }

    public class LayoutRaw
    {
        public string HeaderColor { get; set; } = "dodgerblue";
        public string HeaderTextColor { get; set; } = "white";
        public string MainStyle { get; set; } = "light";
        /// <summary>
        /// Unlike the other raw flags, which use "0", DarkMode holds the text "false", which
        /// bool.Parse reads as false.
        /// </summary>
        public string DarkMode { get; set; } = "false";
        public string OrganisationLogoSize { get; set; } = "1";
        public string OrganisationLogoPath { get; set; } = "";
        public string OrganisationLogoPathDark { get; set; } = "";
    }

    /// <summary>
    /// Case-creation settings. The string properties have no initializer, so they are null until
    /// set. CaseGroupID is an int while CaseServiceID is a string. CaseType and CaseStatus are
    /// plain ints; cast to the enums in Constants.cs, their default 0 gives DS_CASE_TYPE_GENERAL
    /// and DS_CASE_STATUS_NEW.
    /// </summary>
    public class CaseSettings
    {
        public string Mail { get; set; }
        public string Keywords { get; set; }
        public int CaseGroupID { get; set; }
        public string CaseServiceID { get; set; }
        public int CaseCategory1 { get; set; }
        public int CaseCategory2 { get; set; }
        public int CaseCategory3 { get; set; }
        public string CaseAssignedTo { get; set; }
        /// <summary>
        /// CaseNotify starts false, and the three category ints start at 0.
        /// </summary>
        public bool CaseNotify { get; set; }
        public int CaseType { get; set; }
        public int CaseStatus { get; set; }
        public string Template { get; set; }
    }

    /// <summary>
    /// Holds one string that is null until assigned.
    /// </summary>
    public class DatabaseSettings
    {
        public string DuoSTATION { get; set; }
    }

    public class DuoSTATIONSettings
    {
        /// <summary>
        /// Null until assigned, not an empty sequence, so enumerating a fresh instance throws.
        /// IEnumerable lets two entries share a Key, and nothing here prevents that.
        /// </summary>
        public IEnumerable<LDAPObject> LDAPSettings { get; set; }
    }

    /// <summary>
    /// A single key/value pair of strings, both null by default.
    /// </summary>
    public class LDAPObject
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }

}
