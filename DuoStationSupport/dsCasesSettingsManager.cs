/*
 * Holds case-handling settings read from DSCases.xml in a system folder: defaults for new cases,
 * one status-settings object per case type, and a list of incoming-mail rules. The constructor
 * fills in defaults, and LoadFromFile overwrites them from the XML. GetSettingsByCaseType and
 * GetCaseTypesByOrder read the per-type settings. GetCaseSettings tests a mail's subject and body
 * against each rule's keyword masks and returns the first rule that matches. The folder can be
 * given to the constructor, through the SystemPath setter, or passed straight to LoadFromFile.
 */
using System;
using System.Xml;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

public class dsCasesSettingsManager
{
    private const string CASES_SETTINGS_FILE = "DSCases.xml";
    private string systemPath;
    /// <summary>
    /// Holds the message of the last exception caught by LoadFromFile; a later successful load does
    /// not clear it.
    /// </summary>
    public string errorMessage;

    public bool DefaultEmailForNewCases;
    public bool DefaultDebitForNewCases;
    public dsCaseStatusSettings GeneralCasesSettings;
    public dsCaseStatusSettings SupportCasesSettings;
    public dsCaseStatusSettings PurchaseCasesSettings;
    public dsCaseStatusSettings ChangeCasesSettings;
    public dsCaseStatusSettings ProblemCasesSettings;
    public dsCaseStatusSettings IncidentCasesSettings;
    public dsCaseStatusSettings RequestCasesSettings;
    public dsIncomingCasesSettings IncomingCasesSettings;

    /// <summary>
    /// Every settings object is created up front, so readers never see null even if no file is ever
    /// loaded.
    /// </summary>
    public dsCasesSettingsManager()
    {
        DefaultEmailForNewCases = true;
        DefaultDebitForNewCases = true;
        GeneralCasesSettings = new dsCaseStatusSettings();
        SupportCasesSettings = new dsCaseStatusSettings();
        PurchaseCasesSettings = new dsCaseStatusSettings();
        ChangeCasesSettings = new dsCaseStatusSettings();
        ProblemCasesSettings = new dsCaseStatusSettings();
        IncidentCasesSettings = new dsCaseStatusSettings();
        RequestCasesSettings = new dsCaseStatusSettings();
        IncomingCasesSettings = new dsIncomingCasesSettings();
    }

    public dsCasesSettingsManager(string SystemPath) : this()
    {
        systemPath = SystemPath;
    }

    /// <summary>
    /// Unknown type numbers fall back to the general settings instead of failing.
    /// </summary>
    public dsCaseStatusSettings GetSettingsByCaseType(int caseType)
    {
        switch ((CaseType)caseType)
        {
            case CaseType.DS_CASE_TYPE_GENERAL: return GeneralCasesSettings;
            case CaseType.DS_CASE_TYPE_SUPPORT: return SupportCasesSettings;
            case CaseType.DS_CASE_TYPE_PURCHASE: return PurchaseCasesSettings;
            case CaseType.DS_CASE_TYPE_CHANGE: return ChangeCasesSettings;
            case CaseType.DS_CASE_TYPE_PROBLEM: return ProblemCasesSettings;
            case CaseType.DS_CASE_TYPE_INCIDENT: return IncidentCasesSettings;
            case CaseType.DS_CASE_TYPE_REQUEST: return RequestCasesSettings;
            default: return GeneralCasesSettings;
        }
    }

    /// <summary>
    /// Any exception, such as a missing file, bad XML or a missing required element, is caught: its
    /// message goes to errorMessage and the method returns false. Values read before the failure
    /// stay changed. If the root element CaseSettingsDoc is absent, the method returns true and
    /// leaves every value as it was.
    /// </summary>
    public bool LoadFromFile(string SystemPath)
    {
        XmlReader reader = null;

        try
        {
            string fileName = Path.Combine(SystemPath, CASES_SETTINGS_FILE);
            reader = XmlReader.Create(fileName);                           // XmlReader создает быстрый поток чтения данных в подходящем стиле
            XmlDocument doc = new XmlDocument();
            doc.Load(reader);
            XmlNode root = doc["CaseSettingsDoc"];
            if (root != null)
            {
                // Only the text "1" gives true; if either element is absent, the null access
                // throws and the load fails.
                DefaultEmailForNewCases = root["DefaultEmailForNewCases"].InnerText == "1";
                DefaultDebitForNewCases = root["DefaultDebitForNewCases"].InnerText == "1";
                LoadStatusSettings(GeneralCasesSettings, root, "GeneralCasesSettings");
                LoadStatusSettings(SupportCasesSettings, root, "SupportCasesSettings");
                LoadStatusSettings(PurchaseCasesSettings, root, "PurchaseCasesSettings");
                LoadStatusSettings(ChangeCasesSettings, root, "ChangeCasesSettings");
                LoadStatusSettings(ProblemCasesSettings, root, "ProblemCasesSettings");
                LoadStatusSettings(IncidentCasesSettings, root, "IncidentCasesSettings");
                LoadStatusSettings(RequestCasesSettings, root, "RequestCasesSettings");
                LoadIncomingCasesSettings(IncomingCasesSettings, root, "MailSettings");

            }

            return true;
        }
        catch (Exception ex)
        {
            errorMessage = ex.Message;
            return false;
        }
        finally
        {
            if (reader != null)
            {
                reader.Close();
            }
        }
    }

    private bool StrToBool(string value)
    {
        if (value == "1") return true;
        return false;
    }

    /// <summary>
    /// Returns defaultValue when the text cannot be converted; for example "12" gives 12, while
    /// "abc" or "" throw inside Convert and give the default.
    /// </summary>
    private int StrToIntDef(string value, int defaultValue)
    {
        try
        {
            return Convert.ToInt32(value);
        }
        catch (Exception)
        {
            return defaultValue;
        }
    }

    /// <summary>
    /// Keyword syntax: ';' separates alternative groups and ',' separates masks inside a group, all
    /// of which must match. For example "printer,error;toner" matches text that contains both
    /// printer and error, or that contains toner. Both loops stop at the first decisive result.
    /// </summary>
    private bool KeywordsParse(string text, string keywords)
    {
        string[] groups = splitKeywords(keywords.Trim(), ';');
        bool result = false;
        int i = 0;
        while (!result && (i < groups.Length))
        {
            string[] lst = splitKeywords(groups[i], ',');
            int k = 0;
            bool temp = true;
            while (temp && (k < lst.Length))
            {
                temp = RegExMatch(lst[k], text);
                if (temp) k++;
            }
            result = temp;
            if (!result) i++;
        }
        return result;
    }

    /// <summary>
    /// A doubled separator stands for a literal one. For example, splitting "a;;b;c" on ';' gives
    /// "a;b" and "c". At least one element is always returned, so empty input gives one empty
    /// string.
    /// </summary>
    private string[] splitKeywords(string keywords, char separator)
    {
        StringBuilder strb = new StringBuilder();
        List<string> sl = new List<string>();
        for (int i = 0; i < keywords.Length; i++)
        {
            if (keywords[i] == separator)
            {
                if ((i < keywords.Length - 1) && (keywords[i + 1] == separator))
                {
                    strb.Append(keywords[i]);
                    i++;
                }
                else
                {
                    sl.Add(strb.ToString());
                    strb.Remove(0, strb.Length);
                }
            }
            else strb.Append(keywords[i]);
        }
        sl.Add(strb.ToString());
        string[] retValue = new string[sl.Count];
        sl.CopyTo(retValue);
        return retValue;
    }

    /// <summary>
    /// The mask is escaped first so that regex characters in it are matched literally; MaskToRegEx
    /// then turns the escaped ? and * back into wildcards. Matching ignores case.
    /// </summary>
    private bool RegExMatch(string mask, string text)
    {
        Regex regx = new Regex(MaskToRegEx(Regex.Escape(mask)), RegexOptions.IgnoreCase);
        return regx.IsMatch(text);
    }

    /// <summary>
    /// The mask must start at the start of the text or after a non-word character, and end at the
    /// end of the text or before one. So "print" does not match "printer", while "print*" does.
    /// </summary>
    private string MaskToRegEx(string mask)
    {
        return "(\\A|\\W)"
            + mask.Replace(@"\?", ".").Replace(@"\*", ".*")
            + "(\\W|\\z)";
    }

    /// <summary>
    /// Subject and body are joined with a newline so their words do not run together. Rules are
    /// tried in file order, and a rule with empty Keywords matches anything, hiding every rule
    /// after it. Returns null when no rule matches or the list is empty.
    /// </summary>
    public dsCaseSettings GetCaseSettings(string subject, string text)
    {
        bool result = false;
        string content = subject + "\n" + text;
        int i = 0;
        dsCaseSettings retValue = null;
        while (!result && (i < IncomingCasesSettings.Count))
        {
            retValue = IncomingCasesSettings[i];
            result = string.IsNullOrEmpty(retValue.Keywords) || KeywordsParse(content, retValue.Keywords);
            i++;
        }
        if (result) return retValue;
        return null;
    }

    /// <summary>
    /// If the named element is missing, vnode is null and the access throws. An absent or empty
    /// Visible counts as visible, and an absent or empty Order gives 0; non-numeric Order text
    /// throws. Existing statuses are cleared, then each child whose name starts with "CaseStatus"
    /// adds one status in document order. Absent flags become false and an absent Template becomes
    /// "".
    /// </summary>
    private void LoadStatusSettings(dsCaseStatusSettings statusSettings, XmlNode node, string subNodeName)
    {
        string val = "";
        string order = "";
        XmlNode vnode = node[subNodeName];
        if (vnode["Visible"] != null)
        {
            val = vnode["Visible"].InnerText;
        }
        statusSettings.Visible = string.IsNullOrEmpty(val) || (val == "1");
        if (vnode["Order"] != null)
        {
            order = vnode["Order"].InnerText;
        }
        statusSettings.Order = string.IsNullOrEmpty(order) ? 0 : Convert.ToInt32(order);

        statusSettings.StatusSettings.Clear();
        foreach (XmlNode item in vnode.ChildNodes)
        {
            if (item.Name.StartsWith("CaseStatus"))
            {
                dsCaseStatus status = statusSettings.Add();
                status.Mail = (item["Mail"] != null) ? StrToBool(item["Mail"].InnerText) : false;
                status.Template = (item["Template"] != null) ? item["Template"].InnerText : "";
                status.Comment = (item["Comment"] != null) ? StrToBool(item["Comment"].InnerText) : false;
                status.Log = (item["Log"] != null) ? StrToBool(item["Log"].InnerText) : false;
                status.Show = (item["Show"] != null) ? StrToBool(item["Show"].InnerText) : false;
                status.Web = (item["Web"] != null) ? StrToBool(item["Web"].InnerText) : false;
            }
        }
    }

    /// <summary>
    /// The list is rebuilt from scratch, with one rule per child node of MailSettings, in document
    /// order. Every listed child element must exist, or the access throws and the load fails.
    /// Numeric fields that cannot be parsed become 0.
    /// </summary>
    private void LoadIncomingCasesSettings(dsIncomingCasesSettings casesSettings, XmlNode node, string subNodeName)
    {
        XmlNode vnode = node[subNodeName];
        casesSettings.Clear();
        foreach (XmlNode item in vnode.ChildNodes)
        {
            dsCaseSettings caseSettings = casesSettings.Add();
            caseSettings.Keywords = item["Keywords"].InnerText;
            caseSettings.CaseAssignedTo = item["CaseAssignedTo"].InnerText;
            caseSettings.CaseCategory1 = StrToIntDef(item["CaseCategory1"].InnerText, 0);
            caseSettings.CaseCategory2 = StrToIntDef(item["CaseCategory2"].InnerText, 0);
            caseSettings.CaseCategory3 = StrToIntDef(item["CaseCategory3"].InnerText, 0);
            caseSettings.CaseGroupID = StrToIntDef(item["CaseGroupID"].InnerText, 0);
            caseSettings.CaseNotify = StrToBool(item["CaseNotify"].InnerText);
            caseSettings.CaseServiceID = item["CaseServiceID"].InnerText;
            caseSettings.CaseStatus = StrToIntDef(item["CaseStatus"].InnerText, 0);
            caseSettings.CaseType = StrToIntDef(item["CaseType"].InnerText, 0);
        }
    }

    /// <summary>
    /// Uses the folder from the constructor or the setter; if none was set, Path.Combine throws on
    /// null, and the overload catches it and returns false.
    /// </summary>
    public bool LoadFromFile()
    {
        return LoadFromFile(systemPath);
    }

    public string SystemPath
    {
        set { systemPath = value; }
    }

    /// <summary>
    /// Compares by Order first, then by type number, so types with equal Order still come out in a
    /// fixed sequence with the lower type number first.
    /// </summary>
    private int SortValues(dsValueItem x, dsValueItem y)
    {
        if (x.Order < y.Order)
        {
            return -1;
        }
        else if (x.Order > y.Order)
        {
            return 1;
        }
        else
        {
            if (x.Value < y.Value)
            {
                return -1;
            }
            else if (x.Value > y.Value)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
    }

    /// <summary>
    /// Only visible types are listed; if every Order is 0, the result is simply in type-number
    /// order.
    /// </summary>
    public List<dsValueItem> GetCaseTypesByOrder()
    {
        List<dsValueItem> list = new List<dsValueItem>();
        if (GeneralCasesSettings.Visible)
        {
            list.Add(new dsValueItem
            {
                Value = (int)CaseType.DS_CASE_TYPE_GENERAL,
                Order = GeneralCasesSettings.Order
            });
        }
        if (SupportCasesSettings.Visible)
        {
            list.Add(new dsValueItem
            {
                Value = (int)CaseType.DS_CASE_TYPE_SUPPORT,
                Order = SupportCasesSettings.Order
            });
        }
        if (PurchaseCasesSettings.Visible)
        {
            list.Add(new dsValueItem
            {
                Value = (int)CaseType.DS_CASE_TYPE_PURCHASE,
                Order = PurchaseCasesSettings.Order
            });
        }
        if (ChangeCasesSettings.Visible)
        {
            list.Add(new dsValueItem
            {
                Value = (int)CaseType.DS_CASE_TYPE_CHANGE,
                Order = ChangeCasesSettings.Order
            });
        }
        if (ProblemCasesSettings.Visible)
        {
            list.Add(new dsValueItem
            {
                Value = (int)CaseType.DS_CASE_TYPE_PROBLEM,
                Order = ProblemCasesSettings.Order
            });
        }
        if (IncidentCasesSettings.Visible)
        {
            list.Add(new dsValueItem
            {
                Value = (int)CaseType.DS_CASE_TYPE_INCIDENT,
                Order = IncidentCasesSettings.Order
            });
        }
        if (RequestCasesSettings.Visible)
        {
            list.Add(new dsValueItem
            {
                Value = (int)CaseType.DS_CASE_TYPE_REQUEST,
                Order = RequestCasesSettings.Order
            });
        }

        list.Sort(SortValues);
        return list;
    }
}
