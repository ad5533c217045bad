/*
 * Holds the display strings for one interface language as a flat set of nullable string
 * properties, one per label, heading, button or hover text. The name prefix of each property
 * groups it by screen or control, such as NavMenu, HomePage, AddCase, CaseInfo or DeviceInfo. The
 * class has no constructor, defaults or logic. Any property that is never assigned stays null, so
 * code that renders these strings must handle null. Numbered families, such as the status
 * captions, have no lookup here: the caller turns a number into a property.
 */
namespace DuoStationRepo.Models;

public class Language
{
    /// <summary>
    /// Navigation menu captions. Home, Login, Logout, NewOrder, FAQ, Info, KB, Search and Devices
    /// each also have a NavMenuIconHover counterpart further down with the same stem. Adding one of
    /// these items therefore means adding two properties to keep the sets parallel.
    /// </summary>
    public string? NavMenuHome { get; set; }
    public string? NavMenuLogin { get; set; }
    public string? NavMenuLogout { get; set; }
    public string? NavMenuMyCases { get; set; }
    public string? NavMenuLoggedInText { get; set; }
    public string? NavMenuAddCase { get; set; }
    public string? NavMenuUserText { get; set; }
    public string? NavMenuNewOrder { get; set; }
    public string? NavMenuFAQ { get; set; }
    public string? NavMenuInfo { get; set; }
    public string? NavMenuKB { get; set; }
    public string? NavMenuSearch { get; set; }
    public string? NavMenuDevices { get; set; }
    /// <summary>
    /// One message in three numbered parts. The numbering starts at 1, unlike the Case families
    /// below, which start at 0.
    /// </summary>
    public string? NavMenuCheckIfLoggedInNavText1 { get; set; }
    public string? NavMenuCheckIfLoggedInNavText2 { get; set; }
    public string? NavMenuCheckIfLoggedInNavText3 { get; set; }
    public string? NavMenuFlagLanguageSeText { get; set; }
    public string? NavMenuFlagLanguageEnText { get; set; }
    public string? NavMenuUserInfoText { get; set; }

    /// <summary>
    /// Home page strings. The five table header texts that follow name the case table columns:
    /// status, id, name, case status and type.
    /// </summary>
    public string? HomePageWelcomeText { get; set; }
    public string? HomePageRegisterCaseText { get; set; }
    public string? HomePageLogonText { get; set; }
    public string? HomePageRecentCasesText { get; set; }
    public string? HomePageFrequentlyAskedQuestionsText { get; set; }
    public string? HomePageInformationText { get; set; }
    public string? HomePageUserInfoText { get; set; }
    public string? HomePageCaseTableStatusHeaderText { get; set; }
    public string? HomePageCaseTableIdHeaderText { get; set; }
    public string? HomePageCaseTableNameHeaderText { get; set; }
    public string? HomePageCaseTableCaseStatusHeaderText { get; set; }
    public string? HomePageCaseTableTypeHeaderText { get; set; }
    public string? HomePageInfoTableInfoHeaderText { get; set; }
    public string? HomePageShowMoreText { get; set; }
    /// <summary>
    /// The unnumbered property is a separate value from the three numbered ones. The numbered ones
    /// parallel the NavMenuCheckIfLoggedInNavText1 to 3 set above.
    /// </summary>
    public string? HomePageCheckIfLoggedInText { get; set; }
    public string? HomePageCheckIfLoggedInText1 { get; set; }
    public string? HomePageCheckIfLoggedInText2 { get; set; }
    public string? HomePageCheckIfLoggedInText3 { get; set; }
    public string? HomePageNewCaseButtonText { get; set; }
    /// <summary>
    /// Thirteen status captions, indexed 0 to 12 by the number in their names; for example, status
    /// 4 reads HomePageStatusSwitchCase4Text. There is no fallback property, so a status outside 0
    /// to 12 has no text here, and a new status needs a new property.
    /// </summary>
    public string? HomePageStatusSwitchCase0Text { get; set; }
    public string? HomePageStatusSwitchCase1Text { get; set; }
    public string? HomePageStatusSwitchCase2Text { get; set; }
    public string? HomePageStatusSwitchCase3Text { get; set; }
    public string? HomePageStatusSwitchCase4Text { get; set; }
    public string? HomePageStatusSwitchCase5Text { get; set; }
    public string? HomePageStatusSwitchCase6Text { get; set; }
    public string? HomePageStatusSwitchCase7Text { get; set; }
    public string? HomePageStatusSwitchCase8Text { get; set; }
    public string? HomePageStatusSwitchCase9Text { get; set; }
    public string? HomePageStatusSwitchCase10Text { get; set; }
    public string? HomePageStatusSwitchCase11Text { get; set; }
    public string? HomePageStatusSwitchCase12Text { get; set; }
    /// <summary>
    /// Seven hover texts for type images, indexed 0 to 6. Like the status set, a value outside that
    /// range has no matching property.
    /// </summary>
    public string? HomePageTypeImageSwitchHoverCase0Text { get; set; }
    public string? HomePageTypeImageSwitchHoverCase1Text { get; set; }
    public string? HomePageTypeImageSwitchHoverCase2Text { get; set; }
    public string? HomePageTypeImageSwitchHoverCase3Text { get; set; }
    public string? HomePageTypeImageSwitchHoverCase4Text { get; set; }
    public string? HomePageTypeImageSwitchHoverCase5Text { get; set; }
    public string? HomePageTypeImageSwitchHoverCase6Text { get; set; }
    /// <summary>
    /// Texts named for an empty info list, an empty FAQ list and an empty case list.
    /// </summary>
    public string? HomePageNoInfoText { get; set; }
    public string? HomePageNoFAQText { get; set; }
    public string? HomePageNoCasesText { get; set; }

    /// <summary>
    /// Hover texts for the menu icons. Case and CreateCase pair with MyCases and AddCase above even
    /// though the stems differ.
    /// </summary>
    public string? NavMenuIconHoverCaseText { get; set; }
    public string? NavMenuIconHoverCreateCaseText { get; set; }
    public string? NavMenuIconHoverLoginText { get; set; }
    public string? NavMenuIconHoverLogoutText { get; set; }
    public string? NavMenuIconHoverHomeText { get; set; }
    public string? NavMenuIconHoverNewOrderText { get; set; }
    public string? NavMenuIconHoverFAQText { get; set; }
    public string? NavMenuIconHoverInfoText { get; set; }
    public string? NavMenuIconHoverKBText { get; set; }
    public string? NavMenuIconHoverSearchText { get; set; }
    public string? NavMenuIconHoverDevicesText { get; set; }

    /// <summary>
    /// Captions for the login form: field labels, title and button. These properties hold display
    /// text only, not user input.
    /// </summary>
    public string? UserLoginUserNameText { get; set; }
    public string? UserLoginPasswordText { get; set; }
    public string? UserLoginTitle { get; set; }
    public string? UserLoginButtonText { get; set; }

    /// <summary>
    /// Paired captions for expanding and collapsing content. Set both, or one of the two states has
    /// null text.
    /// </summary>
    public string? CollapseTextSeeMore { get; set; }
    public string? CollapseTextSeeLess { get; set; }

    /// <summary>
    /// Twelve labels for the new case form, running from the title through to service.
    /// </summary>
    public string? AddCaseTitle { get; set; }
    public string? AddCaseCaseName { get; set; }
    public string? AddCaseAttachDocument { get; set; }
    public string? AddCaseDescription { get; set; }
    public string? AddCaseAssignedTo { get; set; }
    public string? AddCaseReportedBy { get; set; }
    public string? AddCaseSubmitButton { get; set; }
    public string? AddCaseType { get; set; }
    public string? AddCaseGroup { get; set; }
    public string? AddCaseTelephone { get; set; }
    public string? AddCaseWorkPlace { get; set; }
    public string? AddCaseService { get; set; }

    /// <summary>
    /// Headings and labels for the case list view, ending with its title.
    /// </summary>
    public string? FetchCaseCasesText { get; set; }
    public string? FetchCaseCaseNotesText { get; set; }
    public string? FetchCaseCreatedByText { get; set; }
    public string? FetchCaseReportedByText { get; set; }
    public string? FetchCaseAssignedToText { get; set; }
    public string? FetchCaseTitle { get; set; }

    /// <summary>
    /// Table paging and status texts. ReactPageText and ReactTablePageText are two distinct
    /// properties, and setting one does not fill the other.
    /// </summary>
    public string? ReactPageText { get; set; }
    public string? ReactTablePreviousText { get; set; }
    public string? ReactTableNextText { get; set; }
    public string? ReactTableLoadingText { get; set; }
    public string? ReactTableNoDataText { get; set; }
    public string? ReactTablePageText { get; set; }
    public string? ReactTableOfText { get; set; }
    public string? ReactTableRowsText { get; set; }

    /// <summary>
    /// Five priority captions, from emergency down to none. Unlike the status set, these are named
    /// rather than numbered, so the caller maps a priority value to a property.
    /// </summary>
    public string? CaseInfoPrioritySwitchEmergencyText { get; set; }
    public string? CaseInfoPrioritySwitchHighText { get; set; }
    public string? CaseInfoPrioritySwitchNormalText { get; set; }
    public string? CaseInfoPrioritySwitchLowText { get; set; }
    public string? CaseInfoPrioritySwitchNoneText { get; set; }
    public string? CaseInfoNumberText { get; set; }
    public string? CaseInfoStatusText { get; set; }
    public string? CaseInfoReportedTimeText { get; set; }
    public string? CaseInfoEstimatedText { get; set; }
    public string? CaseInfoPriorityText { get; set; }
    public string? CaseInfoReportedByText { get; set; }
    public string? CaseInfoHandlerText { get; set; }
    public string? CaseInfoCreateCaseEventButtonText { get; set; }
    public string? CaseInfoNewCaseEventText { get; set; }
    public string? CaseInfoCaseEventHeaderText { get; set; }
    public string? CaseInfoCaseEventNameText { get; set; }
    public string? CaseInfoCaseEventUsedTimeShortText { get; set; }
    public string? CaseInfoCaseEventUsedTimeText { get; set; }
    public string? CaseInfoCaseEventDateText { get; set; }
    public string? CaseInfoCaseEventReportedByText { get; set; }
    public string? CaseInfoUpdateCaseButtonText { get; set; }
    public string? CaseInfoAddSolutionButtonText { get; set; }
    /// <summary>
    /// Success and failure messages after a case update are separate properties. If the failure
    /// text is null, there is no message to show when an update fails.
    /// </summary>
    public string? CaseInfoUpdateSuccessText { get; set; }
    public string? CaseInfoUpdateFailText { get; set; }
    public string? CaseInfoSelectUserText { get; set; }

    /// <summary>
    /// A start text followed by three role captions: handler, decision maker and administrator.
    /// </summary>
    public string? UserInfoStartText { get; set; }
    public string? UserInfoHandlerText { get; set; }
    public string? UserInfoDecisionMakerText { get; set; }
    public string? UserInfoAdministratorText { get; set; }

    /// <summary>
    /// Labels for contact fields in the user info view: login name, full name, mail, telephone and
    /// mobile.
    /// </summary>
    public string? UserInfoLoginNameText { get; set; }
    public string? UserInfoFullNameText { get; set; }
    public string? UserInfoMailText { get; set; }
    public string? UserInfoTelephoneText { get; set; }
    public string? UserInfoMobileText { get; set; }

    /// <summary>
    /// Texts for an info object's id, title and body.
    /// </summary>
    public string? FetchInfoObjectId { get; set; }
    public string? FetchInfoObjectTitle { get; set; }
    public string? FetchInfoObjectText { get; set; }

    //FAQ
    public string? FetchFAQHeader { get; set; }
    /// <summary>
    /// Caption for a solution, kept in the FAQ block with FetchFAQHeader.
    /// </summary>
    public string? FetchFAQSolution { get; set; }

    //Info
    public string? FetchInfoHeader { get; set; }
    /// <summary>
    /// The KB header sits in the Info block together with FetchInfoHeader.
    /// </summary>
    public string? FetchKBHeader { get; set; }

    //Device
    public string? FetchDeviceHeader { get; set; }
    /// <summary>
    /// Eight device list column headers: id, name, type, manufacturer, model, location, subgroup
    /// and organization.
    /// </summary>
    public string? FetchDeviceId { get; set; }
    public string? FetchDeviceName { get; set; }
    public string? FetchDeviceType { get; set; }
    public string? FetchDeviceManufacturer { get; set; }
    public string? FetchDeviceModel { get; set; }
    public string? FetchDeviceLocation { get; set; }
    public string? FetchDeviceSubgroup { get; set; }
    public string? FetchDeviceOrganization { get; set; }

    //Device info
    public string? DeviceInfoGroupHeaderText { get; set; }
    /// <summary>
    /// Headers for the detail view of one device. Counting the group header just above, there are
    /// twenty-one properties, covering identity, location, purchase, debit and hardware fields.
    /// </summary>
    public string? DeviceInfoNameHeaderText { get; set; }
    public string? DeviceInfoDescriptionHeaderText { get; set; }
    public string? DeviceInfoSubgroupHeaderText { get; set; }
    public string? DeviceInfoLocationHeaderText { get; set; }
    public string? DeviceInfoOrganizationHeaderText { get; set; }
    public string? DeviceInfoManufacturerHeaderText { get; set; }
    public string? DeviceInfoModelHeaderText { get; set; }
    public string? DeviceInfoSerialNumberHeaderText { get; set; }
    public string? DeviceInfoWarrantHeaderText { get; set; }
    public string? DeviceInfoSupplierHeaderText { get; set; }
    public string? DeviceInfoPurchaseDateHeaderText { get; set; }
    public string? DeviceInfoPurchaseAmountHeaderText { get; set; }
    public string? DeviceInfoDebitExistHeaderText { get; set; }
    public string? DeviceInfoDebitActiveHeaderText { get; set; }
    public string? DeviceInfoDebitTypeHeaderText { get; set; }
    public string? DeviceInfoDebitAmountHeaderText { get; set; }
    public string? DeviceInfoOperatingSystemHeaderText { get; set; }
    public string? DeviceInfoServicepackHeaderText { get; set; }
    public string? DeviceInfoProcessorHeaderText { get; set; }
    public string? DeviceInfoMemoryHeaderText { get; set; }

    //Search
    public string? SearchTitleText { get; set; }
    /// <summary>
    /// Labels for the search fields and button, which follow SearchTitleText.
    /// </summary>
    public string? SearchIdText { get; set; }
    public string? SearchHeaderText { get; set; }
    public string? SearchDescriptionText { get; set; }
    public string? SearchTypeText { get; set; }
    public string? SearchButtonText { get; set; }

    /// <summary>
    /// The new order page has only this one string, its title.
    /// </summary>
    public string? NewOrderTitleText { get; set; }

    //Users
    public string? FetchUserMainHeader { get; set; }
    /// <summary>
    /// User list column headers after FetchUserMainHeader: id, login name, full name, group name,
    /// telephone and mail.
    /// </summary>
    public string? FetchUserIdHeader { get; set; }
    public string? FetchUserLoginNameHeader { get; set; }
    public string? FetchUserFullNameHeader { get; set; }
    public string? FetchUserGroupNameHeader { get; set; }
    public string? FetchUserTelephoneHeader { get; set; }
    public string? FetchUserMailHeader { get; set; }
}
