/// <summary>
/// Defines the numeric codes used for cases and related records, plus 0/1 constants for on/off
/// settings. Seven of the ten enums give no values, so they count up from 0 in declaration order,
/// and moving a member changes the number it stands for.
/// </summary>
public enum MobileSiteOption
{
    DS_MOBILE_USE_APP,
    DS_MONILE_USE_WEB
}

public enum ChangeLogAction
{
    DS_LOG_NEW,
    DS_LOG_CHANGE,
    DS_LOG_REMOVED
}

public enum CaseType
{
    DS_CASE_TYPE_GENERAL,
    DS_CASE_TYPE_SUPPORT,
    DS_CASE_TYPE_PURCHASE,
    DS_CASE_TYPE_CHANGE,
    DS_CASE_TYPE_PROBLEM,
    DS_CASE_TYPE_INCIDENT,
    DS_CASE_TYPE_REQUEST
}

public enum CaseStatus
{
    DS_CASE_STATUS_NEW,
    DS_CASE_STATUS_RECEIVED,
    DS_CASE_STATUS_ASSIGNED,
    DS_CASE_STATUS_WORKING,
    DS_CASE_STATUS_TESTING,
    DS_CASE_STATUS_WAITING,
    DS_CASE_STATUS_PAUSED,
    DS_CASE_STATUS_POSTPONED,
    DS_CASE_STATUS_CANCELLED,
    DS_CASE_STATUS_DONE,
    DS_CASE_STATUS_STOPPED,
    DS_CASE_STATUS_APPROVED,
    DS_CASE_STATUS_NOTAPPROVED
}

public enum CasePriority
{
    /// <summary>
    /// An unvalued member is one more than the one before it, so the values are NONE -2, LOW -1,
    /// NORMAL 0, HIGH 1, EMERGENCY 2.
    /// </summary>
    DS_CASE_PRIO_NONE = -2,
    DS_CASE_PRIO_LOW = -1,
    DS_CASE_PRIO_NORMAL,
    DS_CASE_PRIO_HIGH,
    DS_CASE_PRIO_EMERGENCY
}

public enum InfoType
{
    DS_INFO_TYPE_INFO,
    DS_INFO_TYPE_FAQ,
    DS_INFO_TYPE_KB
}

public enum CaseVisibility
{
    DS_CASE_VISIBLE_FOR_ADMINS,
    DS_CASE_VISIBLE_FOR_HANDLERS,
    /// <summary>
    /// The values do not follow declaration order: ADMINS 0, HANDLERS 1, USERS 3, ALL 2, so sorting
    /// by value puts ALL before USERS.
    /// </summary>
    DS_CASE_VISIBLE_FOR_USERS = 3,
    DS_CASE_VISIBLE_FOR_ALL = 2
}

public enum CaseEventType : int
{
    /// <summary>
    /// Every value is explicit and grouped by thousands: 1001 to 1003, 2001 to 2012 for email and
    /// SMS in and out, and 3001 for an added document.
    /// </summary>
    DS_CASE_EVENT_TYPE_MANUAL = 1001,
    DS_CASE_EVENT_TYPE_AUTO = 1002,
    DS_CASE_EVENT_TYPE_EXTERNAL = 1003,
    DS_CASE_EVENT_TYPE_EMAIL_IN = 2001,
    DS_CASE_EVENT_TYPE_EMAIL_OUT = 2002,
    DS_CASE_EVENT_TYPE_SMS_IN = 2011,
    DS_CASE_EVENT_TYPE_SMS_OUT = 2012,
    DS_CASE_EVENT_TYPE_DOC_ADDED = 3001

}
/// <summary>
/// Role enum for contact/helper on a case
/// </summary>
public enum CaseContactRole
{
    DS_CASE_CONTACT_NORMAL,
    DS_CASE_CONTACT_HANDLER,
    DS_CASE_CONTACT_OWNER,
    DS_CASE_CONTACT_ORDERER,
    DS_CASE_CONTACT_TESTER,
    DS_CASE_CONTACT_DECISIONMAKER
}

public enum CaseFormDataType
{        
    Custom,
    CreateUser,
    UpdateUser,
    DeleteUser
}

/// <summary>
/// Int values of the on/off settings: False = 0, True = 1.
/// </summary>
public static class BoolParam
{
    public const int False = 0;
    public const int True = 1;
}
