/*
 * Carries a flat set of display strings for the web pages: one string property for each label,
 * header, button, filter entry or message. The part of each name before the underscore names the
 * page or part it belongs to. Id and Language identify which set an instance holds, and
 * SetLangCookie is a flag kept beside them. The class has no logic, so every string starts as null
 * and stays null until something assigns it. A page that reads a text nobody filled in therefore
 * gets null, not an empty string. The regions only group the properties for reading and have no
 * effect at run time.
 */
namespace DuoStationSupport.Models
{
    /// <summary>
    /// Adding a text means adding a property here. Renaming one changes the name that every
    /// reference to it must use, because nothing here maps keys to properties indirectly.
    /// </summary>
    public class LanguageViewModel
    {
        /// <summary>
        /// A plain integer that is 0 when not set. Nothing in this class checks it or ties it to
        /// Language.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// A free string with no format check here, so any value, including null, is accepted.
        /// </summary>
        public string Language { get; set; }
        /// <summary>
        /// Defaults to false. The class only stores the flag and never acts on it.
        /// </summary>
        public bool SetLangCookie { get; set; }
        #region Login
        /// <summary>
        /// Login texts: labels for the two form fields, the button caption, a not-logged-in notice,
        /// one empty-field message for each of the two fields, and a message for a page that is
        /// refused because no one is logged in.
        /// </summary>
        public string Login_UserName { get; set; }
        public string Login_Password { get; set; }
        public string Login_LoginButton { get; set; }
        public string Login_NotLoggedIn { get; set; }
        public string Login_UserNameEmptyValidationMessage { get; set; }
        public string Login_PasswordEmptyValidationMessage { get; set; }
        public string Login_NotPermissionBecauseNotLoggedIn { get; set; }
        #endregion

        #region Layout
        /// <summary>
        /// Layout texts shared across pages. The ten Drawer properties give one caption for each
        /// drawer entry (Home, AddCase, Cases, Devices, NewOrder, FAQ, Info, KB, Search, Users).
        /// They are followed by login, logout and cancel captions, three select prompts and three
        /// no-data texts.
        /// </summary>
        public string Layout_DrawerHome { get; set; }
        public string Layout_DrawerAddCase { get; set; }
        public string Layout_DrawerCases { get; set; }
        public string Layout_DrawerDevices { get; set; }
        public string Layout_DrawerNewOrder { get; set; }
        public string Layout_DrawerFAQ { get; set; }
        public string Layout_DrawerInfo { get; set; }
        public string Layout_DrawerKB { get; set; }
        public string Layout_DrawerSearch { get; set; }
        public string Layout_DrawerUsers { get; set; }
        public string Layout_Login { get; set; }
        public string Layout_Logout { get; set; }
        public string Layout_Cancel { get; set; }
        public string Layout_UserInfo { get; set; }
        public string Layout_SelectValue { get; set; }
        public string Layout_SelectCategory { get; set; }
        public string Layout_SelectSorting { get; set; }
        /// <summary>
        /// The three NoData texts name what is missing: services, device names and users.
        /// </summary>
        public string Layout_NoDataServices { get; set; }
        public string Layout_NoDataDeviceName { get; set; }
        public string Layout_NoDataUsers { get; set; }
        public string Layout_InternetExplorer { get; set; }
        #endregion

        #region HomeIndex
        /// <summary>
        /// Home page texts: a header, a recent-cases title, a search field and its button, and FAQ
        /// and Info titles. The three No properties pair with the FAQ, Info and recent-cases
        /// sections named above them.
        /// </summary>
        public string HomeIndex_Header { get; set; }
        public string HomeIndex_RecentCases { get; set; }
        public string HomeIndex_Search { get; set; }
        public string HomeIndex_SearchButton { get; set; }
        public string HomeIndex_FAQ { get; set; }
        public string HomeIndex_Info { get; set; }
        public string HomeIndex_NoFAQ { get; set; }
        public string HomeIndex_NoInfo { get; set; }
        public string HomeIndex_NoCases { get; set; }
        #endregion
               
        #region CaseIndex
        /// <summary>
        /// Case list texts, the largest group: column chooser captions, a reset button, four status
        /// filters, seven item filters, empty-list texts, seven case type names, thirteen status
        /// names, nine grid column headers and a grid summary text.
        /// </summary>
        public string CaseIndex_Header { get; set; }
        public string CaseIndex_ColumnChooserEmptyHeaderText { get; set; }
        public string CaseIndex_ColumnChooserTitle { get; set; }
        public string CaseIndex_ColumnChooserText { get; set; }
        public string CaseIndex_ResetButtonText { get; set; }
        /// <summary>
        /// Four status filter entries: All, Open, Closed and Halted. They are coarser than the
        /// thirteen StatusText names below, and nothing here maps one set onto the other.
        /// </summary>
        public string CaseIndex_FilterStatusAll { get; set; }
        public string CaseIndex_FilterStatusOpen { get; set; }
        public string CaseIndex_FilterStatusClosed { get; set; }
        public string CaseIndex_FilterStatusHalted { get; set; }
        /// <summary>
        /// Seven filter entries that choose whose cases are listed: mine, reported by me, handled
        /// by me, all, without a handler, without a handler or handled by me, and the
        /// organisation's.
        /// </summary>
        public string CaseIndex_FilterItemMyCases { get; set; }
        public string CaseIndex_FilterItemMyReportedCases { get; set; }
        public string CaseIndex_FilterItemMyHandlerCases { get; set; }
        public string CaseIndex_FilterItemAllCases { get; set; }
        public string CaseIndex_FilterItemNoHandlerCases { get; set; }
        public string CaseIndex_FilterItemNoOrMyHandlerCases { get; set; }
        public string CaseIndex_FilterItemOrganisationCases { get; set; }
        public string CaseIndex_EmptyText { get; set; }
        public string CaseIndex_EmptyHeaderText { get; set; }
        /// <summary>
        /// Seven case type names: General, Support, Purchase, Change, Problem, Incident and
        /// Request. Each is only a string, with no numeric code attached here.
        /// </summary>
        public string CaseIndex_TypeTextGeneral { get; set; }
        public string CaseIndex_TypeTextSupport { get; set; }
        public string CaseIndex_TypeTextPurchase { get; set; }
        public string CaseIndex_TypeTextChange { get; set; }
        public string CaseIndex_TypeTextProblem { get; set; }
        public string CaseIndex_TypeTextIncident { get; set; }
        public string CaseIndex_TypeTextRequest { get; set; }
        /// <summary>
        /// Thirteen status names, from New through NotApproved. The declared order is only the
        /// order of the properties and carries no value of its own.
        /// </summary>
        public string CaseIndex_StatusTextNew { get; set; }
        public string CaseIndex_StatusTextReceived { get; set; }
        public string CaseIndex_StatusTextAssigned { get; set; }
        public string CaseIndex_StatusTextWorking { get; set; }
        public string CaseIndex_StatusTextTesting { get; set; }
        public string CaseIndex_StatusTextWaiting { get; set; }
        public string CaseIndex_StatusTextPaused { get; set; }
        public string CaseIndex_StatusTextPostponed { get; set; }
        public string CaseIndex_StatusTextCancelled { get; set; }
        public string CaseIndex_StatusTextDone { get; set; }
        public string CaseIndex_StatusTextStopped { get; set; }
        public string CaseIndex_StatusTextApproved { get; set; }
        public string CaseIndex_StatusTextNotApproved { get; set; }
        /// <summary>
        /// Nine grid column headers, one for each column named: Type, Id, Name, Status, Group,
        /// ReportedBy, AssignedTo, ReportedDate and ChangedDate.
        /// </summary>
        public string CaseIndex_GridHeaderType { get; set; }
        public string CaseIndex_GridHeaderId { get; set; }
        public string CaseIndex_GridHeaderName { get; set; }
        public string CaseIndex_GridHeaderStatus { get; set; }
        public string CaseIndex_GridHeaderGroup { get; set; }
        public string CaseIndex_GridHeaderReportedBy { get; set; }
        public string CaseIndex_GridHeaderAssignedTo { get; set; }
        public string CaseIndex_GridHeaderReportedDate { get; set; }
        public string CaseIndex_GridHeaderChangedDate { get; set; }
        public string CaseIndex_GridSummaryText { get; set; }
        #endregion

        #region CaseDetails
        /// <summary>
        /// Case details texts: a header, then five priority names declared in the order Low,
        /// Normal, None, High, Emergency. Nothing in this class ranks them or ties them to numbers.
        /// Then come the update and event button captions, two show toggles and the document label
        /// and upload caption.
        /// </summary>
        public string CaseDetails_Header { get; set; }
        public string CaseDetails_PriorityTextLow { get; set; }
        public string CaseDetails_PriorityTextNormal { get; set; }
        public string CaseDetails_PriorityTextNone { get; set; }
        public string CaseDetails_PriorityTextHigh { get; set; }
        public string CaseDetails_PriorityTextEmergency { get; set; }
        public string CaseDetails_UpdateCaseButtonText { get; set; }
        public string CaseDetails_CaseEventButton { get; set; }
        public string CaseDetails_ShowCaseItems { get; set; }
        public string CaseDetails_ShowAllItems { get; set; }
        public string CaseDetails_DocumentLabel { get; set; }
        public string CaseDetails_UploadDocument { get; set; }
        #endregion

        #region CaseEvent
        /// <summary>
        /// Case event texts: three headers, ten event type names (Manual, Automatic, External,
        /// Android, iOS, incoming and outgoing email, incoming and outgoing SMS, and
        /// AddedDocument), column headers for text, time, creation date and creator, three button
        /// captions and a case id header.
        /// </summary>
        public string CaseEvent_Header { get; set; }
        public string CaseEvent_NewEventHeader { get; set; }
        public string CaseEvent_EventDetailsHeader { get; set; }
        public string CaseEvent_TypeManual { get; set; }
        public string CaseEvent_TypeAutomatic { get; set; }
        public string CaseEvent_TypeExternal { get; set; }
        public string CaseEvent_TypeAndroid { get; set; }
        public string CaseEvent_TypeiOS { get; set; }
        public string CaseEvent_TypeIncomingEmail { get; set; }
        public string CaseEvent_TypeOutgoingEmail { get; set; }
        public string CaseEvent_TypeIncomingSms { get; set; }
        public string CaseEvent_TypeOutgoingSms { get; set; }
        public string CaseEvent_TypeAddedDocument { get; set; }
        public string CaseEvent_TextHeader { get; set; }
        public string CaseEvent_TimeHeader { get; set; }
        public string CaseEvent_CreatedDateHeader { get; set; }
        public string CaseEvent_CreatedUserHeader { get; set; }
        public string CaseEvent_NewEventButton { get; set; }
        public string CaseEvent_CreateNewEventButton { get; set; }
        public string CaseEvent_SaveEventButton { get; set; }
        public string CaseEvent_CaseIdHeader { get; set; }
        #endregion

        #region AddCase
        /// <summary>
        /// New case form texts: a header, a submit caption and eight field labels, from CaseNotice
        /// through Priority.
        /// </summary>
        public string AddCase_Header { get; set; }
        public string AddCase_SubmitButtonText { get; set; }
        public string AddCase_CaseNoticeLabel { get; set; }
        public string AddCase_DescriptionLabel { get; set; }
        public string AddCase_OrganisationLabel { get; set; }
        public string AddCase_DeviceNameLabel { get; set; }
        public string AddCase_CaseCategoryLabel { get; set; }
        public string AddCase_CaseServiceLabel { get; set; }
        public string AddCase_PhoneNumberLabel { get; set; }
        public string AddCase_PriorityLabel { get; set; }
        #region Validation
        /// <summary>
        /// Eleven validation messages for the new case form, one for each field named, kept in a
        /// nested region inside AddCase.
        /// </summary>
        public string AddCase_NameValidation { get; set; }
        public string AddCase_TypeValidation { get; set; }
        public string AddCase_DescriptionValidation { get; set; }
        public string AddCase_GroupNameValidation { get; set; }
        public string AddCase_PriorityValidation { get; set; }
        public string AddCase_ReportedByValidation { get; set; }
        public string AddCase_ServiceValidation { get; set; }
        public string AddCase_CategoryValidation { get; set; }
        public string AddCase_WorkPlaceValidation { get; set; }
        public string AddCase_DeviceNameValidation { get; set; }
        public string AddCase_TelephoneValidation { get; set; }
        #endregion
        #endregion

        #region DeviceIndex
        /// <summary>
        /// Device list texts: four item filters that choose whose devices are shown, eight type
        /// filters from All to Other, three layout choices (Product, Debit, User), a no-devices
        /// text and a debit-not-active text.
        /// </summary>
        public string DeviceIndex_Header { get; set; }
        public string DeviceIndex_FilterItemMyDevices { get; set; }
        public string DeviceIndex_FilterItemOrganisationDevices { get; set; }
        public string DeviceIndex_FilterItemORganisationDevicesPlus { get; set; }
        public string DeviceIndex_FilterItemAllDevices { get; set; }
        public string DeviceIndex_FilterTypeAll { get; set; }
        public string DeviceIndex_FilterTypeComputers { get; set; }
        public string DeviceIndex_FilterTypeThinClients { get; set; }
        public string DeviceIndex_FilterTypePrinters { get; set; }
        public string DeviceIndex_FilterTypeScreens { get; set; }
        public string DeviceIndex_FilterTypeNetwork { get; set; }
        public string DeviceIndex_FilterTypePhone { get; set; }
        public string DeviceIndex_FilterTypeOther { get; set; }
        public string DeviceIndex_FilterLayoutProduct { get; set; }
        public string DeviceIndex_FilterLayoutDebit { get; set; }
        public string DeviceIndex_FilterLayoutUser { get; set; }
        public string DeviceIndex_NoDevices { get; set; }
        public string DeviceIndex_DebitNotActive { get; set; }
        /// <summary>
        /// Seventeen inventory type names, from Computer through Unknown. They are finer than the
        /// eight type filters above, and nothing here links an inventory type to a filter.
        /// </summary>
        public string DeviceIndex_InventoryTypeComputer { get; set; }
        public string DeviceIndex_InventoryTypeDatabaseServer { get; set; }
        public string DeviceIndex_InventoryTypeLaptop { get; set; }
        public string DeviceIndex_InventoryTypeThinClient { get; set; }
        public string DeviceIndex_InventoryTypePrinter { get; set; }
        public string DeviceIndex_InventoryTypeScreen { get; set; }
        public string DeviceIndex_InventoryTypePresentationScreen { get; set; }
        public string DeviceIndex_InventoryTypeCamera { get; set; }
        public string DeviceIndex_InventoryTypeVideoCamera { get; set; }
        public string DeviceIndex_InventoryTypeFirewall { get; set; }
        public string DeviceIndex_InventoryTypeNetworkDevice { get; set; }
        public string DeviceIndex_InventoryTypeMobile { get; set; }
        public string DeviceIndex_InventoryTypePhone { get; set; }
        public string DeviceIndex_InventoryTypeWirelessDevice { get; set; }
        public string DeviceIndex_InventoryTypeMediaPlayer { get; set; }
        public string DeviceIndex_InventoryTypeAndroidDevice { get; set; }
        public string DeviceIndex_InventoryTypeUnknown { get; set; }
        #endregion

        #region DeviceDetails
        /// <summary>
        /// Device details texts: a header and labels for identity, location, purchase, debit,
        /// operating system and hardware fields. These are followed by the program label, the
        /// software name and version column texts, and a no-software text.
        /// </summary>
        public string DeviceDetails_Header { get; set; }
        public string DeviceDetails_NameLabel { get; set; }
        public string DeviceDetails_DescriptionLabel { get; set; }
        public string DeviceDetails_SubgroupLabel { get; set; }
        public string DeviceDetails_GroupDomainLabel { get; set; }
        public string DeviceDetails_LocationLabel { get; set; }
        public string DeviceDetails_OrganizationLabel { get; set; }
        public string DeviceDetails_ManufacturerLabel { get; set; }
        public string DeviceDetails_ModelLabel { get; set; }
        public string DeviceDetails_SerialNumberLabel { get; set; }
        public string DeviceDetails_WarrantToLabel { get; set; }
        public string DeviceDetails_SupplierLabel { get; set; }
        public string DeviceDetails_PurchaseDateLabel { get; set; }
        public string DeviceDetails_PurchasePriceLabel { get; set; }
        public string DeviceDetails_DebitExistLabel { get; set; }
        public string DeviceDetails_DebitAmountLabel { get; set; }
        public string DeviceDetails_DebitActiveLabel { get; set; }
        public string DeviceDetails_DebitTypeLabel { get; set; }
        public string DeviceDetails_OSLabel { get; set; }
        public string DeviceDetails_ServicePackLabel { get; set; }
        public string DeviceDetails_ProcessorLabel { get; set; }
        public string DeviceDetails_MemoryLabel { get; set; }
        public string DeviceDetails_ProgramLabel { get; set; }
        public string DeviceDetails_SoftwareName { get; set; }
        public string DeviceDetails_SoftwareVersion { get; set; }
        public string DeviceDetails_NoSoftware { get; set; }
        #endregion

        #region UserIndex
        /// <summary>
        /// User list texts: a header, two filter entries (all and organisation), and a
        /// not-authorised text.
        /// </summary>
        public string UserIndex_Header { get; set; }
        public string UserIndex_FilterAll { get; set; }
        public string UserIndex_FilterOrganisation { get; set; }
        public string UserIndex_NotAuth { get; set; }
        #endregion

        #region UserDetails
        /// <summary>
        /// User details labels. Apart from the Id label, each one matches a property of the same
        /// name on UsersViewModel, from GroupName through IsDecisionmaker.
        /// </summary>
        public string UserDetails_IdLabel { get; set; }
        public string UserDetails_GroupNameLabel { get; set; }
        public string UserDetails_FullNameLabel { get; set; }
        public string UserDetails_LoginNameLabel { get; set; }
        public string UserDetails_MailLabel { get; set; }
        public string UserDetails_TelephoneLabel { get; set; }
        public string UserDetails_DepartmentLabel { get; set; }
        public string UserDetails_CompanyLabel { get; set; }
        public string UserDetails_DescriptionLabel { get; set; }
        public string UserDetails_IsAdminLabel { get; set; }
        public string UserDetails_IsHandlerLabel { get; set; }
        public string UserDetails_IsDecisionmakerLabel { get; set; }
        #endregion

        #region FAQIndex
        /// <summary>
        /// FAQ list texts: a header and two sorting choices, by date and by title.
        /// </summary>
        public string FAQIndex_Header { get; set; }
        public string FAQIndex_SortingDate { get; set; }
        public string FAQIndex_SortingTitle { get; set; }
        #endregion

        #region FAQDetails
        /// <summary>
        /// FAQ details texts: a header and captions for the question text and its solution.
        /// </summary>
        public string FAQDetails_Header { get; set; }
        public string FAQDetails_Text { get; set; }
        public string FAQDetails_Solution { get; set; }
        #endregion

        #region InfoIndex
        public string InfoIndex_Header { get; set; }
        #endregion

        #region KBIndex
        /// <summary>
        /// Knowledge base list texts: a header and the text shown when there are no entries.
        /// </summary>
        public string KBIndex_Header { get; set; }
        public string KBIndex_NoKB { get; set; }
        #endregion

        #region InfoDetails
        /// <summary>
        /// Info details texts: a header, labels for id, title, text, time, visibility, expiry,
        /// category and the two rating values, then four visibility option names.
        /// </summary>
        public string InfoDetails_Header { get; set; }
        public string InfoDetails_ID { get; set; }
        public string InfoDetails_Title { get; set; }
        public string InfoDetails_Text { get; set; }
        public string InfoDetails_Time { get; set; }
        public string InfoDetails_Visibility { get; set; }
        public string InfoDetails_Expires { get; set; }
        public string InfoDetails_Category { get; set; }
        public string InfoDetails_RatingValue { get; set; }
        public string InfoDetails_RatingCount { get; set; }
        public string InfoDetails_VisibilityDontShow { get; set; }
        public string InfoDetails_VisibilityAssignedTo { get; set; }
        public string InfoDetails_VisibilityAll { get; set; }
        public string InfoDetails_VisibilityLoggedIn { get; set; }
        #endregion

        #region SearchIndex
        /// <summary>
        /// Search page texts: a header, five type drop-down entries (All, Info, FAQ, KB, Cases) and
        /// a no-results text.
        /// </summary>
        public string SearchIndex_Header { get; set; }
        public string SearchIndex_TypeDropDownAll { get; set; }
        public string SearchIndex_TypeDropDownInfo { get; set; }
        public string SearchIndex_TypeDropDownFAQ { get; set; }
        public string SearchIndex_TypeDropDownKB { get; set; }
        public string SearchIndex_TypeDropDownCases { get; set; }
        public string SearchIndex_NoSearchResults { get; set; }
        #endregion

        #region NewOrder
        /// <summary>
        /// New order texts. Most labels match NewOrderViewModel fields: OrderedBy, DeliverTo,
        /// Reference, DeliveryDate, Description and Items. DeliverToValidation is the only
        /// validation message in this group. The six Item headers and TotalPriceHeader label the
        /// order item table.
        /// </summary>
        public string NewOrder_OrderedByLabel { get; set; }
        public string NewOrder_DeliverToLabel { get; set; }
        public string NewOrder_ReferenceLabel { get; set; }
        public string NewOrder_DeliveryDateLabel { get; set; }
        public string NewOrder_DeliverToValidation { get; set; }
        public string NewOrder_OrderNameLabel { get; set; }
        public string NewOrder_ReportedByLabel { get; set; }
        public string NewOrder_ItemsLabel { get; set; }
        public string NewOrder_ItemListButton { get; set; }
        public string NewOrder_SubmitOrderButton { get; set; }
        public string NewOrder_ItemNumberHeader { get; set; }
        public string NewOrder_ItemDescriptionHeader { get; set; }
        public string NewOrder_ItemNeedsApprovalHeader { get; set; }
        public string NewOrder_ItemPriceHeader { get; set; }
        public string NewOrder_ItemPriceTypeHeader { get; set; }
        public string NewOrder_ItemCountHeader { get; set; }
        public string NewOrder_ItemListAddButton { get; set; }
        public string NewOrder_DescriptionLabel { get; set; }
        public string NewOrder_CaseDetailsItemsUpdateButton { get; set; }
        public string NewOrder_TotalPriceHeader { get; set; }
        #endregion
    }
}
