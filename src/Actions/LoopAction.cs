/*
 * Registers the LOOP step (tag "amloop") with the action framework, with LoopRangeActivity as the
 * default activity and loop activities from file, registry, process, text, window and
 * interactivity plugins linked through the attributes. GetActivityOrder fixes the order of its
 * activities. Upgrading a tag follows the same pattern as the IF step. UpgradeAML turns a TYPE
 * value into an ACTIVITY attribute by text replacement and then lets GetCorrectLoopAML2 add
 * ACCESSIBILITYENGINE for list and tree control loops. UpgradeAML3 makes the same addition on a
 * parsed XML element before the base upgrade runs.
 */
using System;
using BelveNex.Plugins.Core.Activities.Loop;
using BelveNex.Plugins.File.Activities.File;
using BelveNex.Plugins.SystemPlugin.Activities.Registry;
using BelveNex.Plugins.Dissection.Activities.Interactivity;
using BelveNex.Plugins.SystemPlugin.Activities.Processes;
using BelveNex.Plugins.Text.Activities.Text;
using BelveNex.Plugins.Dissection.Activities.Window;
using System.Xml;



namespace BelveNex.Plugins.Core.Actions
{
    // Each ExternalActivityReference links a loop activity defined in another plugin to this step
    // under the named category resource; the trailing comments show the text behind the resource
    // names.
    [ActionMetadataAttribute(
    ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R),
    TitleResource = "ActionTitleLoop", //LOOP
    DescriptionResource = "ActionDescriptionLoop1", //Repeats execution of actions from the Loop Start to the Loop End.
    KeywordsResource = "KeywordsLoop", //repeat, iterate, until, while
    LicenseId = "BCDC5EAB-A504-4EB3-9045-CB736770F187", Category = ActionCategory.None, HelpId = 1003700)]
    [ExternalActivityReference(Type = typeof(LoopFilesActivity), CategoryResource = "CategoryFile", ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R))]
    [ExternalActivityReference(Type = typeof(LoopFileContentActivity), CategoryResource = "CategoryFile", ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R))]
    [ExternalActivityReference(Type = typeof(LoopValuesActivity), CategoryResource = "CategoryRegistry", ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R))]
    [ExternalActivityReference(Type = typeof(BamLoopListActivity), CategoryResource = "CategoryInteractivity", ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R))]
    [ExternalActivityReference(Type = typeof(BamLoopTreeActivity), CategoryResource = "CategoryInteractivity", ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R))]
    [ExternalActivityReference(Type = typeof(LoopProcessesActivity), CategoryResource = "CategoryProcess", ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R))]
    [ExternalActivityReference(Type = typeof(LoopTextListActivity), CategoryResource = "CategoryText", ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R))]
    [ExternalActivityReference(Type = typeof(LoopWindowsActivity), CategoryResource = "CategoryWindow", ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R))]

    [Action(Tag = "amloop", DefaultActivity = typeof(LoopRangeActivity))]
    public class LoopAction : ActionInfo
    {
        // Returns a new array on each call. The built-in loop kinds come first, with BreakActivity
        // and LoopEndActivity placed before the plugin loop activities, unlike the IF order, which
        // ends with its closing activities.
        protected override Type[] GetActivityOrder()
        {
            Type[] order = new Type[] { 
                    typeof(LoopRangeActivity),
                    typeof(LoopExpressionActivity),
                    typeof(LoopDatasetActivity),
                    typeof(LoopArrayActivity),
                    typeof(BreakActivity),
                    typeof(LoopEndActivity), 
                    typeof(LoopFilesActivity), 
                    typeof(LoopFileContentActivity),
                    typeof(LoopProcessesActivity),
                    typeof(LoopValuesActivity),
                    typeof(LoopTextListActivity),
                    typeof(BamLoopListActivity),
                    typeof(BamLoopTreeActivity),
                   typeof(LoopWindowsActivity)
                 };
            return order;

        }

        // Only tags with no attribute name starting with activity are rewritten; the version
        // arguments are not used, and there is no counterpart of the IF step's PROCESS or
        // ADOBJECTEXIST renames.
        public override string UpgradeAML(string strTagline, int MajorVersion, int MinorVersion, int ReleaseVersion)
        {
              

            // Stays empty when no TYPE value matched, which sends the original tag on to
            // GetCorrectLoopAML2.
            string upgradeString = string.Empty;
            string activityType = string.Empty;

           //if missing activity type, add it
            if (strTagline.IndexOf(" activity", StringComparison.OrdinalIgnoreCase) < 0)
            {
                //get the activity type
                if (strTagline.IndexOf(" TYPE=\"ARRAY\"", StringComparison.OrdinalIgnoreCase) >= 0) upgradeString = strTagline.Replace("TYPE=\"ARRAY\"", "ACTIVITY=\"array\"", StringComparison.OrdinalIgnoreCase);
                // Each match below recomputes the result from the original tagline, so if several
                // TYPE values appear, the last match wins and earlier rewrites are lost. The
                // search and the replace both ignore case.
                if (strTagline.IndexOf(" TYPE=\"DATASET\"", StringComparison.OrdinalIgnoreCase) >= 0) upgradeString = strTagline.Replace("TYPE=\"DATASET\"", "ACTIVITY=\"dataset\"", StringComparison.OrdinalIgnoreCase);
                if (strTagline.IndexOf(" TYPE=\"FOLDER\"", StringComparison.OrdinalIgnoreCase) >= 0) upgradeString = strTagline.Replace("TYPE=\"FOLDER\"", "ACTIVITY=\"folder\"", StringComparison.OrdinalIgnoreCase);
                // The value &quot;LIST&quot;ITEMS is LIST in escaped quotes followed by ITEMS; it
                // maps to listcontrol, the same activity as LISTCONTROL.
                if (strTagline.IndexOf(" TYPE=\"&quot;LIST&quot;ITEMS\"", StringComparison.OrdinalIgnoreCase) >= 0) upgradeString = strTagline.Replace("TYPE=\"&quot;LIST&quot;ITEMS\"", "ACTIVITY=\"listcontrol\"", StringComparison.OrdinalIgnoreCase);
                if (strTagline.IndexOf(" TYPE=\"EXPRESSION\"", StringComparison.OrdinalIgnoreCase) >= 0) upgradeString = strTagline.Replace("TYPE=\"EXPRESSION\"", "ACTIVITY=\"expression\"", StringComparison.OrdinalIgnoreCase);
                // Each test looks for the full quoted value, so TYPE="LIST" does not match inside
                // TYPE="LISTCONTROL", and these two lines never both apply.
                if (strTagline.IndexOf(" TYPE=\"LIST\"", StringComparison.OrdinalIgnoreCase) >= 0) upgradeString = strTagline.Replace("TYPE=\"LIST\"", "ACTIVITY=\"list\"", StringComparison.OrdinalIgnoreCase);
                if (strTagline.IndexOf(" TYPE=\"LISTCONTROL\"", StringComparison.OrdinalIgnoreCase) >= 0) upgradeString = strTagline.Replace("TYPE=\"LISTCONTROL\"", "ACTIVITY=\"listcontrol\"", StringComparison.OrdinalIgnoreCase);
                if (strTagline.IndexOf(" TYPE=\"TREECONTROL\"", StringComparison.OrdinalIgnoreCase) >= 0) upgradeString = strTagline.Replace("TYPE=\"TREECONTROL\"", "ACTIVITY=\"treecontrol\"", StringComparison.OrdinalIgnoreCase);
                if (strTagline.IndexOf(" TYPE=\"FILECONTENTS\"", StringComparison.OrdinalIgnoreCase) >= 0) upgradeString = strTagline.Replace("TYPE=\"FILECONTENTS\"", "ACTIVITY=\"filecontents\"", StringComparison.OrdinalIgnoreCase);
                if (strTagline.IndexOf(" TYPE=\"PROCESSES\"", StringComparison.OrdinalIgnoreCase) >= 0) upgradeString = strTagline.Replace("TYPE=\"PROCESSES\"", "ACTIVITY=\"processes\"", StringComparison.OrdinalIgnoreCase);
                if (strTagline.IndexOf(" TYPE=\"WINDOWS\"", StringComparison.OrdinalIgnoreCase) >= 0) upgradeString = strTagline.Replace("TYPE=\"WINDOWS\"", "ACTIVITY=\"windows\"", StringComparison.OrdinalIgnoreCase);
              
            }

            // Both branches end in GetCorrectLoopAML2, so the accessibility fix applies whether or
            // not a TYPE was rewritten.
            if (!string.IsNullOrEmpty(upgradeString))
            {
                return GetCorrectLoopAML2(upgradeString);
            }
            else
            {
                return GetCorrectLoopAML2(strTagline);
            }

        }

        // Works like the IF version but for listcontrol and treecontrol. When CONTAINSOBJECT="YES"
        // is present and the text ACCESSIBILITYENGINE appears nowhere,
        // ACCESSIBILITYENGINE="active" is inserted before CONTAINSOBJECT=. The tested ACTIVITY
        // value must be lowercase, as UpgradeAML writes it.
        private string GetCorrectLoopAML2(string incomingAML)
        {
            if (incomingAML.Contains("ACTIVITY=\"listcontrol\"") || incomingAML.Contains("ACTIVITY=\"treecontrol\""))
            {
                if (incomingAML.Contains("CONTAINSOBJECT=\"YES\""))
                {
                    if (!incomingAML.Contains("ACCESSIBILITYENGINE"))
                    {
                        incomingAML = incomingAML.Replace("CONTAINSOBJECT=", "ACCESSIBILITYENGINE=\"active\" CONTAINSOBJECT=");
                    }
                }
            }

            return incomingAML;
        }

        // Parses the tag inside a temporary root; a bare start tag is closed for parsing and given
        // back bare. If parsing fails, the original string goes to the base upgrade unchanged.
        public override string UpgradeAML3(string strTagline, Version incomingVersion)
        {
            XmlDocument xDoc = new XmlDocument();
            XmlElement node = null;
            // This is the same bare-tag test as the IF step; <AMLOOP ACTIVITY="list"> is parsed as
            // <AMLOOP ACTIVITY="list"/>.
            bool bareStartTag = !strTagline.TrimEnd().EndsWith("/>") && !strTagline.Contains("</");
            try
            {
                string xmlStr = string.Format("<UpgradeNode>{0}</UpgradeNode>", bareStartTag ? strTagline.TrimEnd().TrimEnd('>') + "/>" : strTagline);
                xDoc.LoadXml(xmlStr);
                // A first child that is not an element makes the cast throw, which the empty catch
                // absorbs, leaving node null.
                node = (XmlElement)xDoc.SelectSingleNode("//UpgradeNode").FirstChild;
            }
            catch { }

            if (node != null)
            {

                if (node.HasAttribute("ACTIVITY"))
                {
                    // Contains is used, so any ACTIVITY value holding listcontrol or treecontrol
                    // qualifies. Unlike the IF step, this checks OBJECTPROPERTIES rather than
                    // OBJECTPROPERTYSETS and requires that attribute to be present.
                    if (node.GetAttributeNode("ACTIVITY").Value.Contains("listcontrol") || node.GetAttributeNode("ACTIVITY").Value.Contains("treecontrol"))
                    {
                        if (!node.HasAttribute("ACCESSIBILITYENGINE"))
                        {
                            if (node.HasAttribute("OBJECTPROPERTIES"))
                            {
                                // The engine is added when the properties mention
                                // WindowsAccessibility or lack Toolkit, so only a value naming
                                // Toolkit without WindowsAccessibility leaves the tag unchanged.
                                if ((node.GetAttributeNode("OBJECTPROPERTIES").Value.Contains("WindowsAccessibility")) || !(node.GetAttributeNode("OBJECTPROPERTIES").Value.Contains("Toolkit")))
                                {
                                    node.Attributes.Append(xDoc.CreateAttribute("ACCESSIBILITYENGINE"));
                                    node.SetAttribute("ACCESSIBILITYENGINE", "active");
                                }
                            }
                               
                           
                        }
                    }
                }                              
                // Turns the self-closing ending back into > for a bare input tag; otherwise the
                // reserialized element is passed on as is.
                strTagline = bareStartTag ? node.OuterXml.Replace(" />", ">") : node.OuterXml;

            }

            return base.UpgradeAML3(strTagline, incomingVersion);
        }
    }
}
