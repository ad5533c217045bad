/*
 * Defines plain settings containers for case handling. dsCaseStatusSettings holds a list of
 * dsCaseStatus flag sets with a visibility flag and an order, and dsIncomingCasesSettings is a
 * list of dsCaseSettings entries pairing mail and keywords with group, service, categories,
 * assignee, type, status and template. Each Add() creates a default entry, appends it and returns
 * it, so callers fill it in place.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using DuoStationRepo;
using Microsoft.Extensions.Logging;

public class dsCaseStatusSettings
{
    public List<dsCaseStatus> StatusSettings;
    public bool Visible;
    public int Order;

    /// <summary>
    /// Returns the very instance stored in the list, so setting its properties afterwards changes
    /// the stored entry.
    /// </summary>
    public dsCaseStatus Add()
    {
        dsCaseStatus c = new dsCaseStatus();
        StatusSettings.Add(c);
        return c;
    }

    /// <summary>
    /// Starts with an empty list, Visible true and Order 0, and Add relies on this list, so setting
    /// the public StatusSettings field to null makes Add throw.
    /// </summary>
    public dsCaseStatusSettings()
    {
        StatusSettings = new List<dsCaseStatus>();
        this.Visible = true;
        this.Order = 0;
    }
}

public class dsIncomingCasesSettings : List<dsCaseSettings>
{
    /// <summary>
    /// A parameterless overload: this.Add(c) resolves to the inherited List.Add(T), not to itself.
    /// </summary>
    public dsCaseSettings Add()
    {
        dsCaseSettings c = new dsCaseSettings();
        this.Add(c);
        return c;
    }
}

/// <summary>
/// One entry of dsIncomingCasesSettings, in which every property wraps its field directly, so the
/// ints start at 0, the strings at null and CaseNotify at false.
/// </summary>
public class dsCaseSettings
{
    private string mail;
    public string Mail { get => mail; set => mail = value; }

    private string keywords;
    public string Keywords { get => keywords; set => keywords = value; }

    private int caseGroupID;
    public int CaseGroupID { get => caseGroupID; set => caseGroupID = value; }

    private string caseServiceID;
    public string CaseServiceID { get => caseServiceID; set => caseServiceID = value; }  

    private int caseCategory1;
    public int CaseCategory1 { get => caseCategory1; set => caseCategory1 = value; }

    private int caseCategory2;
    public int CaseCategory2 { get => caseCategory2; set => caseCategory2 = value; }

    private int caseCategory3;
    public int CaseCategory3 { get => caseCategory3; set => caseCategory3 = value; }

    private string caseAssignedTo;
    public string CaseAssignedTo { get => caseAssignedTo; set => caseAssignedTo = value; }

    private bool caseNotify;
    public bool CaseNotify { get => caseNotify; set => caseNotify = value; }

    private int caseType;
    public int CaseType { get => caseType; set => caseType = value; }

    private int caseStatus;
    public int CaseStatus { get => caseStatus; set => caseStatus = value; }

    private string template;
    public string Template { get => template; set => template = value; }
}

/// <summary>
/// Per-status options in which Mail is a bool, unlike the string Mail in dsCaseSettings, and all
/// fields start as false or null.
/// </summary>
public class dsCaseStatus
{
    private bool mail;
    public bool Mail { get => mail; set => mail = value; }

    private string template;
    public string Template { get => template; set => template = value; }

    private bool comment;
    public bool Comment { get => comment; set => comment = value; }

    private bool log;
    public bool Log { get => log; set => log = value; }

    private bool show;
    public bool Show { get => show; set => show = value; }

    private bool web;
    public bool Web { get => web; set => web = value; }

}
