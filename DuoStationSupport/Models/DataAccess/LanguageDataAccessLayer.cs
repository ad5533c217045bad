/*
 * Builds the set of user-interface texts for one request, in Swedish or English, as a
 * LanguageViewModel. GetTranslations picks the language in a fixed order: first the explicit lang
 * argument, then the cookie value, then the configured default, which the constructor reads once.
 * TestLangId does this fallback and stores the result in the public LangId property, and
 * GetTranslations reads it back from there. Only the exact id "sv" selects the Swedish table;
 * every other resolved id, including one naming no supported language, selects English. The
 * model's SetLangCookie flag is raised only when the id came from the explicit argument.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;
using System;
using DuoStationRepo.Models;
using DuoStationRepo.Models.Config;


namespace DuoStationSupport.Models.DataAccess
{
    /// <summary>
    /// An instance keeps state between calls in LangId. GetTranslations overwrites LangId before it
    /// reads it, so when calls run one at a time, the value left after a call belongs to that call.
    /// Two calls running at the same time on one instance would write over each other's id, because
    /// both use the same property.
    /// </summary>
    public class LanguageDataAccessLayer : Controller
    {
        /// <summary>
        /// Copied from configuration once, in the constructor. It is used only when both the
        /// explicit id and the cookie are null or empty. If the configured value is itself null or
        /// empty, LangId ends up holding that value and the English table is chosen, because only
        /// "sv" selects Swedish.
        /// </summary>
        private readonly string DEFAULT_LANGID;
        private readonly IOptions<ApplicationSettings> config;


        /// <summary>
        /// Holds the resolved language id. GetTranslations first writes the raw lang argument here.
        /// TestLangId replaces it with the cookie or the default only when that argument is null or
        /// empty. GetTranslations then reads the final value back. The property keeps the resolved
        /// id after the call: for example "de" stays here even though the returned model says "en".
        /// </summary>
        public string LangId { get; set; }
        
        /// <summary>
        /// Reads config.Value.System.DefaultLanguageID straight away, so a null Value or System
        /// throws here rather than on the first translation. The id string is copied into a
        /// readonly field, so later calls on this instance always use the value read at
        /// construction.
        /// </summary>
        public LanguageDataAccessLayer(IOptions<ApplicationSettings> _config)
        {
            config = _config;
            DEFAULT_LANGID = config.Value.System.DefaultLanguageID;
        }
        /// <summary>
        /// Resolves the language id by working on the LangId property rather than on a parameter.
        /// If LangId already holds a non-empty id, it sets SetLangCookie = true on the model and
        /// leaves LangId unchanged. Otherwise it tries the cookie, then DEFAULT_LANGID, stores the
        /// first non-empty one in LangId, and does not touch SetLangCookie. It returns the same
        /// content instance it received. Example: LangId "" with cookie "sv" gives LangId "sv";
        /// LangId null with cookie null gives the configured default.
        /// </summary>
        private LanguageViewModel TestLangId(LanguageViewModel content, string langCookie)
        {
            // String.IsNullOrEmpty treats null and "" alike but not whitespace. An id of " "
            // counts as explicit, raises SetLangCookie, and then selects the English table because
            // it is not "sv".
            if (!String.IsNullOrEmpty(LangId))
            {
                // Set only on this path. On the cookie and default paths the flag keeps whatever
                // value the newly created model started with.
                content.SetLangCookie = true;
                return content;
            }
            // The cookie value is used as it is, without checking that it names a known language.
            // A cookie of "fr" is stored in LangId and leads to the English table.
            string langId = langCookie;
            if (String.IsNullOrEmpty(langId))
            {
                // Reached only when both the explicit id and the cookie are null or empty. With
                // the default "sv", a request carrying neither still gets Swedish.
                langId = DEFAULT_LANGID;
            }
            // Written back so GetTranslations can read the resolved id from LangId; the return
            // value carries only the model, not the id.
            LangId = langId;
            return content;
        }

        /// <summary>
        /// Builds a new model on every call, so a caller can change the returned object without
        /// affecting later calls. Steps: store lang in LangId, let TestLangId resolve it, read the
        /// result back into lang, then fill the model from one of two fixed tables. Traces: ("sv",
        /// any cookie) gives Swedish with SetLangCookie set; (null, "sv") gives Swedish without the
        /// flag; ("en", "sv") gives English, because the argument wins over the cookie; (null,
        /// null) with a default of "sv" gives Swedish.
        /// </summary>
        public LanguageViewModel GetTranslations(string lang, string langCookie)
        {
            LanguageViewModel content = new LanguageViewModel();
            // Must come before TestLangId, which reads LangId to tell an explicit id from a
            // missing one. Without this assignment, an id left over from an earlier call on the
            // same instance would be treated as explicit.
            LangId = lang;
            // TestLangId returns its argument, so this assignment leaves content pointing at the
            // same object.
            content = TestLangId(content, langCookie);
            // Reads the resolved id back. From here on lang is null or empty only if the argument,
            // the cookie and the configured default all were.
            lang = LangId;

            // C# string == compares ordinally and case-sensitively, so only "sv" exactly selects
            // Swedish; "SV", "sv-SE" and "sv " all fall through to English. Both branches set the
            // same properties in the same order. A property added to LanguageViewModel has to be
            // set in both branches, or one language shows whatever value the model starts with.
            if (lang == "sv")
            {
                // Language records which table was chosen, not the id that was requested; it is
                // "sv" only in this branch.
                content.Language = "sv";
                // Login_LoginButton and Layout_Login further down hold the same words but are
                // separate properties, so rewording one leaves the other as it is.
                content.Login_UserName = "Användarnamn";
                content.Login_Password = "Lösenord";
                content.Login_LoginButton = "Logga in";
                content.Login_NotLoggedIn = "Ej inloggad";
                // Messages for an empty user name or password; the English counterparts are set at
                // the same position in the other branch.
                content.Login_UserNameEmptyValidationMessage = "Användarnamn saknas";
                content.Login_PasswordEmptyValidationMessage = "Lösenord saknas";
                content.Login_NotPermissionBecauseNotLoggedIn = "Du måste vara inloggad för att se den här sidan";
                // Drawer entries. Layout_DrawerFAQ and HomeIndex_FAQ share the text "Frågor &
                // svar" but are assigned separately.
                content.Layout_DrawerHome = "Hem";
                content.Layout_DrawerCases = "Ärenden";
                content.Layout_DrawerAddCase = "Skapa ärende";
                content.Layout_DrawerDevices = "Utrustningar";
                content.Layout_DrawerFAQ = "Frågor & svar";
                content.Layout_DrawerInfo = "Information";
                content.Layout_DrawerKB = "Kunskapsdatabas";
                content.Layout_DrawerNewOrder = "Ny beställning";
                content.Layout_DrawerSearch = "Sök";
                content.Layout_DrawerUsers = "Användare";
                content.Layout_Login = "Logga in";
                content.Layout_Logout = "Logga ut";
                content.Layout_Cancel = "Stäng";
                content.Layout_UserInfo = "Användarinformation";
                content.Layout_SelectValue = "Välj ett värde";
                content.Layout_SelectCategory = "Välj en kategori";
                content.Layout_SelectSorting = "Välj sortering";
                // Texts for empty pick lists. DeviceIndex_NoDevices below repeats the words of
                // Layout_NoDataDeviceName and is still a separate property.
                content.Layout_NoDataDeviceName = "Inga utrustningar";
                content.Layout_NoDataServices = "Inga tjänster";
                content.Layout_NoDataUsers = "Inga användare";
                content.Layout_InternetExplorer = "Den här sidan stödjer inte Internet Explorer";
                // HomeIndex_Search and HomeIndex_SearchButton hold the same text here and in
                // English, yet each must be kept in both branches.
                content.HomeIndex_Header = "Hemsida";
                content.HomeIndex_FAQ = "Frågor & svar";
                content.HomeIndex_Info = "Information";
                content.HomeIndex_RecentCases = "Mina senaste ärenden";
                content.HomeIndex_Search = "Sök";
                content.HomeIndex_SearchButton = "Sök";
                // The £ and $ signs enclose one phrase inside this text, and the English value
                // encloses its counterpart the same way. Keep both markers, in both branches, when
                // rewording.
                content.HomeIndex_NoCases = "Du måste £logga in$ för att se dina senaste ärenden";
                content.HomeIndex_NoFAQ = "Inga FAQ objekt";
                content.HomeIndex_NoInfo = "Inga info objekt";
                // Case list page. The FilterStatus entries and the FilterItem entries are two
                // separate groups: FilterStatusAll and FilterItemAllCases share the text "Alla
                // ärenden" but remain distinct properties.
                content.CaseIndex_Header = "Ärenden";
                content.CaseIndex_ColumnChooserEmptyHeaderText = "Dra en kolumn hit för att dölja den";
                content.CaseIndex_ColumnChooserTitle = "Visa kolumner";
                content.CaseIndex_ColumnChooserText = "Välj kolumner";
                content.CaseIndex_ResetButtonText = "Återställ filtrering";
                content.CaseIndex_FilterStatusAll = "Alla ärenden";
                content.CaseIndex_FilterStatusClosed = "Stängda ärenden";
                content.CaseIndex_FilterStatusHalted = "Vilande ärenden";
                content.CaseIndex_FilterStatusOpen = "Öppna ärenden";
                content.CaseIndex_FilterItemAllCases = "Alla ärenden";
                content.CaseIndex_FilterItemMyCases = "Mina ärenden";
                content.CaseIndex_FilterItemMyHandlerCases = "Ärenden där jag är handläggare";
                content.CaseIndex_FilterItemMyReportedCases = "Ärenden jag har rapporterat in";
                content.CaseIndex_FilterItemNoHandlerCases = "Ärenden som ej tilldelats handläggare";
                content.CaseIndex_FilterItemNoOrMyHandlerCases = "Ärenden där jag är handläggare /ej tilldelats";
                content.CaseIndex_FilterItemOrganisationCases = "Ärenden i min organisation";
                // Thirteen status texts, ordered by property name; the English branch sets the
                // same thirteen in the same order.
                content.CaseIndex_StatusTextApproved = "Godkänt";
                content.CaseIndex_StatusTextAssigned = "Tilldelat";
                content.CaseIndex_StatusTextCancelled = "Avbrutet";
                content.CaseIndex_StatusTextDone = "Klart";
                content.CaseIndex_StatusTextNew = "Nytt";
                content.CaseIndex_StatusTextNotApproved = "Ej godkänt";
                content.CaseIndex_StatusTextPaused = "Pausat";
                content.CaseIndex_StatusTextPostponed = "Uppskjutet";
                content.CaseIndex_StatusTextReceived = "Mottaget";
                content.CaseIndex_StatusTextStopped = "Stoppat";
                content.CaseIndex_StatusTextTesting = "Testar";
                content.CaseIndex_StatusTextWaiting = "Väntar";
                content.CaseIndex_StatusTextWorking = "Arbetar";
                // Seven case type texts, matched one to one in the English branch.
                content.CaseIndex_TypeTextChange = "Förändring";
                content.CaseIndex_TypeTextGeneral = "Allmänt";
                content.CaseIndex_TypeTextIncident = "Incident";
                content.CaseIndex_TypeTextProblem = "Problem";
                content.CaseIndex_TypeTextPurchase = "Inköp";
                content.CaseIndex_TypeTextRequest = "Service Request";
                content.CaseIndex_TypeTextSupport = "Support";
                // Nine column headers for the case grid, followed by the summary and empty-state
                // texts.
                content.CaseIndex_GridHeaderAssignedTo = "Handläggare";
                content.CaseIndex_GridHeaderGroup = "Ärendegrupp";
                content.CaseIndex_GridHeaderId = "Nummer";
                content.CaseIndex_GridHeaderName = "Ämne";
                content.CaseIndex_GridHeaderReportedBy = "Rapporterat av";
                content.CaseIndex_GridHeaderStatus = "Status";
                content.CaseIndex_GridHeaderType = "Typ";
                content.CaseIndex_GridHeaderChangedDate = "Senast ändrat";
                content.CaseIndex_GridHeaderReportedDate = "Rapporterat";
                content.CaseIndex_GridSummaryText = "Antal";
                content.CaseIndex_EmptyText = "Inga ärenden";
                content.CaseIndex_EmptyHeaderText = "Inget värde";
                content.CaseDetails_Header = "Ärende detaljer";
                // Five priority levels, None through Emergency; the English branch names the same
                // five.
                content.CaseDetails_PriorityTextEmergency = "Akut";
                content.CaseDetails_PriorityTextHigh = "Hög";
                content.CaseDetails_PriorityTextLow = "Låg";
                content.CaseDetails_PriorityTextNone = "Ingen";
                content.CaseDetails_PriorityTextNormal = "Normal";
                content.CaseDetails_UpdateCaseButtonText = "Uppdatera ärende";
                content.CaseDetails_CaseEventButton = "Händelser";
                content.CaseDetails_ShowCaseItems = "Visa/redigera artiklar";
                content.CaseDetails_ShowAllItems = "Lägg till artiklar";
                content.CaseDetails_DocumentLabel = "Dokument";
                content.CaseDetails_UploadDocument = "Ladda upp dokument";
                // CaseEvent_Header and CaseEvent_NewEventButton share their text with
                // CaseDetails_CaseEventButton and CaseEvent_NewEventHeader, but each property is
                // assigned on its own.
                content.CaseEvent_Header = "Händelser";
                content.CaseEvent_NewEventHeader = "Ny händelse";
                // Both branches end this text with a space, so the two stay alike; keep it when
                // rewording.
                content.CaseEvent_EventDetailsHeader = "Händelse för ärende ";
                // Ten event type texts. Android and iOS read the same in both tables but are still
                // assigned in each branch.
                content.CaseEvent_TypeAddedDocument = "Dokument tillagt";
                content.CaseEvent_TypeAndroid = "Android";
                content.CaseEvent_TypeAutomatic = "Automatisk";
                content.CaseEvent_TypeExternal = "Extern";
                content.CaseEvent_TypeIncomingEmail = "Inkommande e-post";
                content.CaseEvent_TypeiOS = "iOS";
                content.CaseEvent_TypeManual = "Manuell";
                content.CaseEvent_TypeOutgoingEmail = "Utgående e-post";
                content.CaseEvent_TypeIncomingSms = "Inkommande sms";
                content.CaseEvent_TypeOutgoingSms = "Utgående sms";
                content.CaseEvent_CreatedDateHeader = "Tidpunkt";
                content.CaseEvent_CreatedUserHeader = "Inlagt av";
                content.CaseEvent_TextHeader = "Händelse";
                content.CaseEvent_TimeHeader = "Anv. tid";
                content.CaseEvent_NewEventButton = "Ny händelse";
                content.CaseEvent_CreateNewEventButton = "Lägg till händelse";
                content.CaseEvent_SaveEventButton = "Spara händelse";
                content.CaseEvent_CaseIdHeader = "Ärende ID";
                // AddCase_Header and AddCase_SubmitButtonText hold the same Swedish words, while
                // the English branch gives them different wording.
                content.AddCase_Header = "Skapa ärende";
                content.AddCase_SubmitButtonText = "Skapa ärende";
                content.AddCase_CaseNoticeLabel = "Skicka e-post till mig när ärendet uppdateras";
                content.AddCase_DescriptionLabel = "Beskrivning";
                content.AddCase_OrganisationLabel = "Organisation";
                content.AddCase_DeviceNameLabel = "Utrustning";
                content.AddCase_CaseCategoryLabel = "Kategori";
                content.AddCase_CaseServiceLabel = "Tjänst";
                content.AddCase_PhoneNumberLabel = "Telefonnummer";
                content.AddCase_PriorityLabel = "Prioritet";
                // Eleven validation messages, each following the pattern "<field> måste fyllas i";
                // the English branch uses "<field> can't be empty" for the same eleven properties.
                content.AddCase_CategoryValidation = "Kategori måste fyllas i";
                content.AddCase_DeviceNameValidation = "Utrustning måste fyllas i";
                content.AddCase_GroupNameValidation = "Ärendegrupp måste fyllas i";
                content.AddCase_NameValidation = "Ämne måste fyllas i";
                content.AddCase_DescriptionValidation = "Beskrivning måste fyllas i";
                content.AddCase_PriorityValidation = "Priority måste fyllas i";
                content.AddCase_ReportedByValidation = "Rapporterat av måste fyllas i";
                content.AddCase_ServiceValidation = "Tjänst måste fyllas i";
                content.AddCase_TelephoneValidation = "Telefonnummer måste fyllas i";
                content.AddCase_TypeValidation = "Typ måste fyllas i";
                content.AddCase_WorkPlaceValidation = "Organisation måste fyllas i";
                // Device list page: ownership filters first, then eight device type filters, then
                // three column layout choices.
                content.DeviceIndex_Header = "Utrustningar";
                content.DeviceIndex_FilterItemAllDevices = "Alla utrustningar";
                content.DeviceIndex_FilterItemMyDevices = "Mina utrustningar";
                content.DeviceIndex_FilterItemOrganisationDevices = "Utrustningar i min organisation";
                content.DeviceIndex_FilterItemORganisationDevicesPlus = "Utrustningar i min organisation (utökad)";
                // Eight device type filter texts, All through Screens; the English branch lists
                // the same eight.
                content.DeviceIndex_FilterTypeAll = "Alla utrustningstyper";
                content.DeviceIndex_FilterTypeComputers = "Datorer";
                content.DeviceIndex_FilterTypeThinClients = "Tunna klienter";
                content.DeviceIndex_FilterTypeNetwork = "Nätverksutrustning";
                content.DeviceIndex_FilterTypeOther = "Övrigt";
                content.DeviceIndex_FilterTypePhone = "Telefoner";
                content.DeviceIndex_FilterTypePrinters = "Skrivare";
                content.DeviceIndex_FilterTypeScreens = "Bildskärmar";
                content.DeviceIndex_FilterLayoutDebit = "Debiteringsinformation";
                content.DeviceIndex_FilterLayoutProduct = "Produktinformation";
                content.DeviceIndex_FilterLayoutUser = "Användarinformation";
                content.DeviceIndex_NoDevices = "Inga utrustningar";
                content.DeviceIndex_DebitNotActive = "Inaktiverad";
                // Seventeen inventory type texts, from AndroidDevice to Unknown, matched one to
                // one by the English branch.
                content.DeviceIndex_InventoryTypeAndroidDevice = "Android enhet";
                content.DeviceIndex_InventoryTypeCamera = "Kamera";
                content.DeviceIndex_InventoryTypeComputer = "Dator";
                content.DeviceIndex_InventoryTypeDatabaseServer = "Databas server";
                content.DeviceIndex_InventoryTypeFirewall = "Brandvägg";
                content.DeviceIndex_InventoryTypeLaptop = "Bärbar";
                content.DeviceIndex_InventoryTypeMediaPlayer = "Mediaspelare";
                content.DeviceIndex_InventoryTypeMobile = "Mobiltelefon";
                content.DeviceIndex_InventoryTypeNetworkDevice = "Nätverks enhet";
                content.DeviceIndex_InventoryTypePhone = "Telefon";
                content.DeviceIndex_InventoryTypePresentationScreen = "Presentationsskärm";
                content.DeviceIndex_InventoryTypePrinter = "Skrivare";
                content.DeviceIndex_InventoryTypeScreen = "Skärm";
                content.DeviceIndex_InventoryTypeThinClient = "Tunn klient";
                content.DeviceIndex_InventoryTypeVideoCamera = "Video kamera";
                content.DeviceIndex_InventoryTypeWirelessDevice = "Trådlös enhet";
                content.DeviceIndex_InventoryTypeUnknown = "Okänd";
                // Detail labels for one device. The "Deb." prefix is shortened text shown as it
                // stands.
                content.DeviceDetails_Header = "Utrustning detaljer";
                content.DeviceDetails_DebitActiveLabel = "Deb.aktiv";
                content.DeviceDetails_DebitAmountLabel = "Deb.belopp";
                content.DeviceDetails_DebitExistLabel = "Deb.finns";
                content.DeviceDetails_DebitTypeLabel = "Deb.typ";
                content.DeviceDetails_DescriptionLabel = "Beskrivning";
                content.DeviceDetails_GroupDomainLabel = "Grupp/domän";
                content.DeviceDetails_LocationLabel = "Placering";
                content.DeviceDetails_ManufacturerLabel = "Tillverkare";
                content.DeviceDetails_MemoryLabel = "Minne";
                content.DeviceDetails_ModelLabel = "Modell";
                content.DeviceDetails_NameLabel = "Namn";
                content.DeviceDetails_OrganizationLabel = "Organisation";
                content.DeviceDetails_OSLabel = "Operativsystem";
                content.DeviceDetails_ProcessorLabel = "Processor";
                // DeviceDetails_ProgramLabel and DeviceDetails_SoftwareName both read "Program"
                // here but differ in English ("Application" and "Software name"). Identical text
                // in one table does not mean the two properties can be merged.
                content.DeviceDetails_ProgramLabel = "Program";
                content.DeviceDetails_PurchaseDateLabel = "Inköpsdatum";
                content.DeviceDetails_PurchasePriceLabel = "Inköpt för";
                content.DeviceDetails_SerialNumberLabel = "Serienummer";
                content.DeviceDetails_ServicePackLabel = "Servicepack";
                content.DeviceDetails_SubgroupLabel = "Undergrupp";
                content.DeviceDetails_SupplierLabel = "Leverantör";
                content.DeviceDetails_WarrantToLabel = "Garanti t.o.m";
                content.DeviceDetails_SoftwareName = "Program";
                content.DeviceDetails_SoftwareVersion = "Version";
                content.DeviceDetails_NoSoftware = "Inga program";
                // UserIndex_NotAuth is a separate property from
                // Login_NotPermissionBecauseNotLoggedIn, and both are set in each branch.
                content.UserIndex_Header = "Användare";
                content.UserIndex_FilterAll = "Alla användare";
                content.UserIndex_FilterOrganisation = "Användare i min organisation";
                content.UserIndex_NotAuth = "Du har ej behörighet för denna sidan";
                // Twelve user detail labels. UserDetails_IsHandlerLabel shares "Handläggare" with
                // CaseIndex_GridHeaderAssignedTo but is assigned separately.
                content.UserDetails_CompanyLabel = "Företag";
                content.UserDetails_DepartmentLabel = "Avdelning";
                content.UserDetails_DescriptionLabel = "Beskrivning";
                content.UserDetails_FullNameLabel = "Namn";
                content.UserDetails_GroupNameLabel = "Grupp";
                content.UserDetails_IdLabel = "Id";
                content.UserDetails_IsAdminLabel = "Administratör";
                content.UserDetails_IsDecisionmakerLabel = "Beslutsfattare";
                content.UserDetails_IsHandlerLabel = "Handläggare";
                content.UserDetails_LoginNameLabel = "Användarnamn";
                content.UserDetails_MailLabel = "E-post";
                content.UserDetails_TelephoneLabel = "Telefonnummer";
                // FAQ page texts: two sorting choices, then the detail page header, text and
                // answer labels.
                content.FAQIndex_Header = "Frågor & svar";
                content.FAQIndex_SortingDate = "Sortera i datumordning";
                content.FAQIndex_SortingTitle = "Sortera efter rubrik";
                content.FAQDetails_Header = "Frågor & svar";
                content.FAQDetails_Text = "Text";
                content.FAQDetails_Solution = "Svar";
                // Info and knowledge base headers, plus the empty-state text for the knowledge
                // base list.
                content.InfoIndex_Header = "Information";
                content.KBIndex_Header = "Kunskapsdatabas";
                content.KBIndex_NoKB = "Inga kb objekt";
                content.InfoDetails_Header = "Information";
                content.InfoDetails_Category = "Kategori";
                content.InfoDetails_Expires = "Utgångsdatum";
                content.InfoDetails_ID = "ID";
                // RatingCount and RatingValue hold the same English words in both tables.
                content.InfoDetails_RatingCount = "Rating count";
                content.InfoDetails_RatingValue = "Rating value";
                content.InfoDetails_Text = "Text";
                content.InfoDetails_Time = "Tidpunkt";
                content.InfoDetails_Title = "Rubrik";
                content.InfoDetails_Visibility = "Synlighet";
                // Four visibility choices; InfoDetails_VisibilityAssignedTo reads "Handläggare"
                // here and "Assigned to" in English.
                content.InfoDetails_VisibilityDontShow = "Visa inte";
                content.InfoDetails_VisibilityAssignedTo = "Handläggare";
                content.InfoDetails_VisibilityAll = "Alla";
                content.InfoDetails_VisibilityLoggedIn = "Inloggade användare";
                // Search result page: the header, five type choices for the drop-down, and the
                // no-results text.
                content.SearchIndex_Header = "Sökresultat";
                content.SearchIndex_TypeDropDownAll = "Allt";
                content.SearchIndex_TypeDropDownInfo = "Information";
                content.SearchIndex_TypeDropDownFAQ = "Frågor & svar";
                content.SearchIndex_TypeDropDownKB = "Kunskapsdatabas";
                content.SearchIndex_TypeDropDownCases = "Ärenden";
                content.SearchIndex_NoSearchResults = "Inga sökresultat";
                // New order page labels, buttons and item list column headers, matched at the same
                // positions in the English branch.
                content.NewOrder_DeliverToLabel = "Leverera till (person/plats)";
                content.NewOrder_DeliveryDateLabel = "Önskat leveransdatum";
                content.NewOrder_DeliverToValidation = "Kan inte vara tom";
                content.NewOrder_ItemsLabel = "Valda artiklar";
                content.NewOrder_OrderedByLabel = "Beställare";
                content.NewOrder_ReferenceLabel = "Referensnummer";
                content.NewOrder_OrderNameLabel = "Ämne";
                content.NewOrder_ReportedByLabel = "Rapporterat av";
                content.NewOrder_SubmitOrderButton = "Skapa beställning";
                content.NewOrder_ItemListButton = "Välj artiklar";
                content.NewOrder_ItemCountHeader = "Antal";
                content.NewOrder_ItemDescriptionHeader = "Beskrivning";
                content.NewOrder_ItemNeedsApprovalHeader = "Gk.";
                content.NewOrder_ItemNumberHeader = "Nummer";
                content.NewOrder_ItemPriceHeader = "Pris/st";
                content.NewOrder_ItemPriceTypeHeader = "Pris typ";
                content.NewOrder_ItemListAddButton = "Lägg till valda artiklar";
                content.NewOrder_DescriptionLabel = "Kommentarer";
                content.NewOrder_CaseDetailsItemsUpdateButton = "Uppdatera artiklar";
                // Last Swedish assignment; it pairs with the last English assignment, so the two
                // lists end on the same property.
                content.NewOrder_TotalPriceHeader = "Summa";
            }
            else
            {

                // Default branch for every id other than "sv", including ids naming no supported
                // language. Language is set to "en" whatever id was resolved: a resolved "de"
                // still gets "en" here, while LangId keeps "de".
                content.Language = "en";
                content.Login_UserName = "Username";
                content.Login_Password = "Password";
                content.Login_LoginButton = "Log in";
                content.Login_NotLoggedIn = "Not logged in";
                // Counterparts of the Swedish empty-field messages, at the same relative position.
                content.Login_UserNameEmptyValidationMessage = "Username missing";
                content.Login_PasswordEmptyValidationMessage = "Password missing";
                content.Login_NotPermissionBecauseNotLoggedIn = "You must be logged in to see this page";
                content.Layout_DrawerHome = "Home";
                content.Layout_DrawerCases = "Cases";
                content.Layout_DrawerAddCase = "New Case";
                content.Layout_DrawerDevices = "Devices";
                content.Layout_DrawerFAQ = "FAQ";
                content.Layout_DrawerInfo = "Info";
                content.Layout_DrawerKB = "Knowledge";
                content.Layout_DrawerNewOrder = "New Order";
                content.Layout_DrawerSearch = "Search";
                content.Layout_DrawerUsers = "Users";
                content.Layout_Login = "Log in";
                content.Layout_Logout = "Log out";
                content.Layout_Cancel = "Close";
                content.Layout_UserInfo = "User info";
                content.Layout_SelectValue = "Select a value";
                content.Layout_SelectCategory = "Choose a category";
                content.Layout_SelectSorting = "Choose sorting";
                content.Layout_NoDataDeviceName = "No devices";
                content.Layout_NoDataServices = "No services";
                content.Layout_NoDataUsers = "No users";
                content.Layout_InternetExplorer = "This page does not support Internet Explorer";
                content.HomeIndex_Header = "Home page";
                content.HomeIndex_FAQ = "FAQ";
                content.HomeIndex_Info = "Info";
                content.HomeIndex_RecentCases = "My recent cases";
                content.HomeIndex_Search = "Search";
                content.HomeIndex_SearchButton = "Search";
                // The £ and $ markers enclose "log in", matching how the Swedish text encloses
                // "logga in".
                content.HomeIndex_NoCases = "You have to £log in$ to see your recent cases";
                content.HomeIndex_NoFAQ = "No FAQ objects";
                content.HomeIndex_NoInfo = "No info objects";
                content.CaseIndex_Header = "Cases";
                content.CaseIndex_ColumnChooserEmptyHeaderText = "Drag a column here to hide it";
                content.CaseIndex_ColumnChooserTitle = "Show columns";
                content.CaseIndex_ColumnChooserText = "Choose columns";
                content.CaseIndex_ResetButtonText = "Reset filter";
                content.CaseIndex_FilterStatusAll = "All cases";
                content.CaseIndex_FilterStatusClosed = "Closed cases";
                content.CaseIndex_FilterStatusHalted = "Halted Cases";
                content.CaseIndex_FilterStatusOpen = "Open cases";
                content.CaseIndex_FilterItemAllCases = "All cases";
                content.CaseIndex_FilterItemMyCases = "My cases";
                content.CaseIndex_FilterItemMyHandlerCases = "Cases I am handling";
                content.CaseIndex_FilterItemMyReportedCases = "Cases I have reported";
                content.CaseIndex_FilterItemNoHandlerCases = "Cases not assigned to any handler";
                content.CaseIndex_FilterItemNoOrMyHandlerCases = "Cases I am handling /not assigned";
                content.CaseIndex_FilterItemOrganisationCases = "Cases in my organisation";
                // The same thirteen status properties as the Swedish branch, in the same order.
                content.CaseIndex_StatusTextApproved = "Approved";
                content.CaseIndex_StatusTextAssigned = "Assigned";
                content.CaseIndex_StatusTextCancelled = "Cancelled";
                content.CaseIndex_StatusTextDone = "Done";
                content.CaseIndex_StatusTextNew = "New";
                content.CaseIndex_StatusTextNotApproved = "Not approved";
                content.CaseIndex_StatusTextPaused = "Paused";
                content.CaseIndex_StatusTextPostponed = "Postponed";
                content.CaseIndex_StatusTextReceived = "Received";
                content.CaseIndex_StatusTextStopped = "Stopped";
                content.CaseIndex_StatusTextTesting = "Testing";
                content.CaseIndex_StatusTextWaiting = "Waiting";
                content.CaseIndex_StatusTextWorking = "Working";
                content.CaseIndex_TypeTextChange = "Change";
                content.CaseIndex_TypeTextGeneral = "General";
                content.CaseIndex_TypeTextIncident = "Incident";
                content.CaseIndex_TypeTextProblem = "Problem";
                content.CaseIndex_TypeTextPurchase = "Purchase";
                content.CaseIndex_TypeTextRequest = "Request";
                content.CaseIndex_TypeTextSupport = "Support";
                content.CaseIndex_GridHeaderAssignedTo = "Handler";
                content.CaseIndex_GridHeaderGroup = "Case group";
                content.CaseIndex_GridHeaderId = "Number";
                content.CaseIndex_GridHeaderName = "Subject";
                content.CaseIndex_GridHeaderReportedBy = "Reported by";
                content.CaseIndex_GridHeaderStatus = "Status";
                content.CaseIndex_GridHeaderType = "Type";
                content.CaseIndex_GridHeaderChangedDate = "Changed date";
                content.CaseIndex_GridHeaderReportedDate = "Reported date";
                content.CaseIndex_GridSummaryText = "Count";
                content.CaseIndex_EmptyText = "No cases";
                content.CaseIndex_EmptyHeaderText = "No value";
                content.CaseDetails_Header = "Case details";
                content.CaseDetails_PriorityTextEmergency = "Emergency";
                content.CaseDetails_PriorityTextHigh = "High";
                content.CaseDetails_PriorityTextLow = "Low";
                content.CaseDetails_PriorityTextNone = "None";
                content.CaseDetails_PriorityTextNormal = "Normal";
                content.CaseDetails_UpdateCaseButtonText = "Save changes";
                content.CaseDetails_CaseEventButton = "Events";
                content.CaseDetails_ShowCaseItems = "Show/edit items";
                content.CaseDetails_ShowAllItems = "Add items";
                content.CaseDetails_DocumentLabel = "Document";
                content.CaseDetails_UploadDocument = "Upload document";
                content.CaseEvent_Header = "Events";
                content.CaseEvent_NewEventHeader = "New event";
                // Ends with a space like its Swedish counterpart.
                content.CaseEvent_EventDetailsHeader = "Event for case ";
                content.CaseEvent_TypeAddedDocument = "Added document";
                content.CaseEvent_TypeAndroid = "Android";
                content.CaseEvent_TypeAutomatic = "Automatic";
                content.CaseEvent_TypeExternal = "External";
                content.CaseEvent_TypeIncomingEmail = "Incoming email";
                content.CaseEvent_TypeiOS = "iOS";
                content.CaseEvent_TypeManual = "Manual";
                content.CaseEvent_TypeOutgoingEmail = "Outgoing email";
                content.CaseEvent_TypeIncomingSms = "Incoming sms";
                content.CaseEvent_TypeOutgoingSms = "Outgoing sms";
                content.CaseEvent_CreatedDateHeader = "Time";
                content.CaseEvent_CreatedUserHeader = "User";
                content.CaseEvent_TextHeader = "Event";
                content.CaseEvent_TimeHeader = "Used time";
                content.CaseEvent_NewEventButton = "New event";
                content.CaseEvent_CreateNewEventButton = "Add event";
                content.CaseEvent_SaveEventButton = "Save event";
                content.CaseEvent_CaseIdHeader = "Case ID";
                content.AddCase_Header = "Add new case";
                content.AddCase_SubmitButtonText = "Add Case";
                content.AddCase_CaseNoticeLabel = "Send me e-mail when the case is updated";
                content.AddCase_DescriptionLabel = "Description";
                content.AddCase_OrganisationLabel = "Organization";
                content.AddCase_DeviceNameLabel = "Device name";
                content.AddCase_CaseCategoryLabel = "Category";
                content.AddCase_CaseServiceLabel = "Service";
                content.AddCase_PhoneNumberLabel = "Phonenumber";
                content.AddCase_PriorityLabel = "Priority";
                // Eleven messages in the form "<field> can't be empty", one for each Swedish
                // validation message.
                content.AddCase_CategoryValidation = "Case category can't be empty";
                content.AddCase_DeviceNameValidation = "Device name can't be empty";
                content.AddCase_GroupNameValidation = "Casegroup name can't be empty";
                content.AddCase_NameValidation = "Name can't be empty";
                content.AddCase_DescriptionValidation = "Description can't be empty";
                content.AddCase_PriorityValidation = "Priority can't be empty";
                content.AddCase_ReportedByValidation = "Reported By can't be empty";
                content.AddCase_ServiceValidation = "Service can't be empty";
                content.AddCase_TelephoneValidation = "Phone number can't be empty";
                content.AddCase_TypeValidation = "Type can't be empty";
                content.AddCase_WorkPlaceValidation = "Organization can't be empty";
                content.DeviceIndex_Header = "Devices";
                content.DeviceIndex_FilterItemAllDevices = "All devices";
                content.DeviceIndex_FilterItemMyDevices = "My devices";
                content.DeviceIndex_FilterItemOrganisationDevices = "Devices in my organization";
                content.DeviceIndex_FilterItemORganisationDevicesPlus = "Devices in my organization (extended)";
                content.DeviceIndex_FilterTypeAll = "All device types";
                content.DeviceIndex_FilterTypeComputers = "Computers";
                content.DeviceIndex_FilterTypeThinClients = "Thin clients";
                content.DeviceIndex_FilterTypeNetwork = "Network devices";
                content.DeviceIndex_FilterTypeOther = "Other devices";
                content.DeviceIndex_FilterTypePhone = "Telephony";
                content.DeviceIndex_FilterTypePrinters = "Printers";
                content.DeviceIndex_FilterTypeScreens = "Monitors";
                content.DeviceIndex_FilterLayoutDebit = "Debit information";
                content.DeviceIndex_FilterLayoutProduct = "Product information";
                content.DeviceIndex_FilterLayoutUser = "User information";
                content.DeviceIndex_NoDevices = "No devices";
                content.DeviceIndex_DebitNotActive = "Not active";
                // The seventeen inventory types, in the same order as the Swedish branch.
                content.DeviceIndex_InventoryTypeAndroidDevice = "Android device";
                content.DeviceIndex_InventoryTypeCamera = "Camera";
                content.DeviceIndex_InventoryTypeComputer = "Computer";
                content.DeviceIndex_InventoryTypeDatabaseServer = "Database server";
                content.DeviceIndex_InventoryTypeFirewall = "Firewall";
                content.DeviceIndex_InventoryTypeLaptop = "Laptop";
                content.DeviceIndex_InventoryTypeMediaPlayer = "Media player";
                content.DeviceIndex_InventoryTypeMobile = "Mobile phone";
                content.DeviceIndex_InventoryTypeNetworkDevice = "Network device";
                content.DeviceIndex_InventoryTypePhone = "Phone";
                content.DeviceIndex_InventoryTypePresentationScreen = "Presentation screen";
                content.DeviceIndex_InventoryTypePrinter = "Printer";
                content.DeviceIndex_InventoryTypeScreen = "Screen";
                content.DeviceIndex_InventoryTypeThinClient = "Thin client";
                content.DeviceIndex_InventoryTypeVideoCamera = "Video camera";
                content.DeviceIndex_InventoryTypeWirelessDevice = "Wireless device";
                content.DeviceIndex_InventoryTypeUnknown = "Unknown";
                content.DeviceDetails_Header = "Device details";
                content.DeviceDetails_DebitActiveLabel = "Debit active";
                content.DeviceDetails_DebitAmountLabel = "Debit amount";
                content.DeviceDetails_DebitExistLabel = "Debit exists";
                content.DeviceDetails_DebitTypeLabel = "Debit type";
                content.DeviceDetails_DescriptionLabel = "Description";
                content.DeviceDetails_GroupDomainLabel = "Group/domain";
                content.DeviceDetails_LocationLabel = "Location";
                content.DeviceDetails_ManufacturerLabel = "Manufacturer";
                content.DeviceDetails_MemoryLabel = "Memory";
                content.DeviceDetails_ModelLabel = "Model";
                content.DeviceDetails_NameLabel = "Name";
                content.DeviceDetails_OrganizationLabel = "Organization";
                content.DeviceDetails_OSLabel = "Operation system";
                content.DeviceDetails_ProcessorLabel = "Processor";
                // "Application" here differs from DeviceDetails_SoftwareName's "Software name",
                // though both read "Program" in Swedish.
                content.DeviceDetails_ProgramLabel = "Application";
                content.DeviceDetails_PurchaseDateLabel = "Purchase date";
                content.DeviceDetails_PurchasePriceLabel = "Purchase amount";
                content.DeviceDetails_SerialNumberLabel = "Serial number";
                content.DeviceDetails_ServicePackLabel = "Service pack";
                content.DeviceDetails_SubgroupLabel = "Subgroup";
                content.DeviceDetails_SupplierLabel = "Supplier";
                content.DeviceDetails_WarrantToLabel = "Warranty to";
                content.DeviceDetails_SoftwareName = "Software name";
                content.DeviceDetails_SoftwareVersion = "Software version";
                content.DeviceDetails_NoSoftware = "No softwares";
                content.UserIndex_Header = "Users";
                content.UserIndex_FilterAll = "All users";
                content.UserIndex_FilterOrganisation = "Users in my organization";
                content.UserIndex_NotAuth = "You don't have access to this page";
                content.UserDetails_CompanyLabel = "Company";
                content.UserDetails_DepartmentLabel = "Department";
                content.UserDetails_DescriptionLabel = "Description";
                content.UserDetails_FullNameLabel = "Name";
                content.UserDetails_GroupNameLabel = "Group";
                content.UserDetails_IdLabel = "Id";
                content.UserDetails_IsAdminLabel = "Admin";
                content.UserDetails_IsDecisionmakerLabel = "Decisionmaker";
                content.UserDetails_IsHandlerLabel = "Handler";
                content.UserDetails_LoginNameLabel = "Username";
                content.UserDetails_MailLabel = "Mail";
                content.UserDetails_TelephoneLabel = "Phonenumber";
                content.FAQIndex_Header = "FAQ";
                content.FAQIndex_SortingDate = "Order by date";
                content.FAQIndex_SortingTitle = "Order by title";
                content.FAQDetails_Header = "FAQ-details";
                content.FAQDetails_Text = "Text";
                content.FAQDetails_Solution = "Answer";
                content.InfoIndex_Header = "Info";
                content.KBIndex_Header = "Knowledge";
                content.KBIndex_NoKB = "No KB objects";
                content.InfoDetails_Header = "Info";
                content.InfoDetails_Category = "Category";
                content.InfoDetails_Expires = "Expires";
                content.InfoDetails_ID = "ID";
                content.InfoDetails_RatingCount = "Rating count";
                content.InfoDetails_RatingValue = "Rating value";
                content.InfoDetails_Text = "Text";
                content.InfoDetails_Time = "Time";
                content.InfoDetails_Title = "Title";
                content.InfoDetails_Visibility = "Visibility";
                content.InfoDetails_VisibilityDontShow = "Don't show";
                content.InfoDetails_VisibilityAssignedTo = "Assigned to";
                content.InfoDetails_VisibilityAll = "All";
                content.InfoDetails_VisibilityLoggedIn = "Logged in users";
                content.SearchIndex_Header = "Search result";
                content.SearchIndex_TypeDropDownAll = "All";
                content.SearchIndex_TypeDropDownInfo = "Info";
                content.SearchIndex_TypeDropDownFAQ = "FAQ";
                content.SearchIndex_TypeDropDownKB = "Knowledge";
                content.SearchIndex_TypeDropDownCases = "Cases";
                content.SearchIndex_NoSearchResults = "No search results";
                content.NewOrder_DeliverToLabel = "Deliver to (person/place)";
                content.NewOrder_DeliveryDateLabel = "Requested delivery date";
                content.NewOrder_DeliverToValidation = "Can't be empty";
                content.NewOrder_ItemsLabel = "Selected items";
                content.NewOrder_OrderedByLabel = "Ordered by";
                content.NewOrder_ReferenceLabel = "Reference number";
                content.NewOrder_OrderNameLabel = "Subject";
                content.NewOrder_ReportedByLabel = "Reported by";
                content.NewOrder_SubmitOrderButton = "Submit order";
                content.NewOrder_ItemListButton = "Select items";
                content.NewOrder_ItemCountHeader = "Amount";
                content.NewOrder_ItemDescriptionHeader = "Description";
                content.NewOrder_ItemNeedsApprovalHeader = "App.";
                content.NewOrder_ItemNumberHeader = "Number";
                content.NewOrder_ItemPriceHeader = "Price/unit";
                content.NewOrder_ItemPriceTypeHeader = "Price type";
                content.NewOrder_ItemListAddButton = "Add selected items";
                content.NewOrder_DescriptionLabel = "Notes";
                content.NewOrder_CaseDetailsItemsUpdateButton = "Update items";
                // Last English assignment, matching the last Swedish one.
                content.NewOrder_TotalPriceHeader = "Sum";
            }
            // Returns the object created at the start of the call. It holds the texts of the
            // chosen branch, and SetLangCookie may have been raised by TestLangId.
            return content;
        }
    }
}
