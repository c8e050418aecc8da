/*
 * Registers the IF step (tag "amif") with the action framework: the attributes supply its title,
 * help and license metadata, link activities from other plugins, and name the default activity.
 * DeclareExceptions lists the errors the step may raise, and GetActivityOrder fixes the order of
 * its activities. The two upgrade overrides rewrite a tag string into the current attribute form.
 * UpgradeAML works on raw text: it infers a missing ACTIVITY attribute from the attributes
 * present, renames a few attributes, and passes the result to GetCorrectIFAML2. UpgradeAML3 parses
 * the tag as XML to add ACCESSIBILITYENGINE and then hands it to the base upgrade.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BelveNex.Plugins.Core.Activities.If;
using BelveNex.Plugins.File.Activities.File;
using BelveNex.Plugins.ActiveDirectory.Activities.ActiveDirectory;
using BelveNex.Plugins.SystemPlugin.Activities.Processes;
using BelveNex.Plugins.Text.Activities.Text;
using BelveNex.Plugins.Dissection.Activities.Window;
using System.Xml;

namespace BelveNex.Plugins.Core.Actions
{
    // Each ExternalActivityReference below links an activity type defined in another plugin to
    // this step under the named category resource; the trailing comments on the resource names
    // show the text behind them.
    [ActionMetadataAttribute(
      ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R),
      TitleResource = "ActionTitleIf", //IF
      DescriptionResource = "ActionDescriptionIf1", //Checks a condition and adjusts the action's execution path based on the status of the condition.
      KeywordsResource = "KeywordsIf", //yes, no
      LicenseId = "D432A7B0-A95B-4AD2-8AAA-826EF6F4C3C6", Category = ActionCategory.None, HelpId = 1003100)]
    [ExternalActivityReference(Type = typeof(IfProcessRunningActivity), CategoryResource = "CategoryGeneral", ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R))]
    [ExternalActivityReference(Type = typeof(IfCompareFilesActivity), CategoryResource = "CategoryFile", ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R))]
    [ExternalActivityReference(Type = typeof(IfFolderExistsActivity), CategoryResource = "CategoryFile", ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R))]
    [ExternalActivityReference(Type = typeof(IfFileExistsActivity), CategoryResource = "CategoryFile", ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R))]
    [ExternalActivityReference(Type = typeof(ContainsTextActivity), CategoryResource = "CategoryGeneral", ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R))]
    [ExternalActivityReference(Type = typeof(BamWindowExistsActivity), CategoryResource = "CategoryGeneral", ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R))]
    [ExternalActivityReference(Type = typeof(ObjectExistActivity), CategoryResource = "CategoryGeneral", ResourceClass = typeof(BelveNex.Resources.Plugins.Core.R))]
    [Action(Tag = "amif", DefaultActivity = typeof(IfExpressionActivity))]
    public class IfAction : ActionInfo
    {
        // Appends this step's errors after the base class's entries, so the list passed in grows
        // by six; the two ActivityException entries each pair an IFError code with its resource
        // message.
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            base.DeclareExceptions(exceptions);

            exceptions.Add(new ActionNotSupportedException());
            exceptions.Add(new MissingRequiredParameterException());
            exceptions.Add(new VariableNotFoundException());
            exceptions.Add(new VariableUpdateException());
            exceptions.Add(new ActivityException(IFError.IvalidRegExpression, BelveNex.Resources.Plugins.Core.R.IvalidRegExpression));
            exceptions.Add(new ActivityException(IFError.DatasetEmpty, BelveNex.Resources.Plugins.Core.R.DatasetEmpty));
        }

        // Builds a new array on each call, with the built-in IF activities first, then the
        // activities from other plugins, and ElseActivity and IfEndActivity last.
        protected override Type[] GetActivityOrder()
        {
            Type[] order = new Type[] { 
                    typeof(IfExpressionActivity),
                    typeof(IfLastStepActivity),
                    typeof(IfPixelActivity),
                    typeof(ContainsTextActivity),
                    typeof(BamWindowExistsActivity),
                    typeof(IfProcessRunningActivity),
                    typeof(ObjectExistActivity),
                    typeof(IfFileExistsActivity),
                    typeof(IfFolderExistsActivity), 
                    typeof(IfCompareFilesActivity),
                    typeof(ElseActivity), 
                    typeof(IfEndActivity)};
            return order;

        }
        // Works purely by string search on the raw tag, and the version arguments are not
        // consulted. The steps run in sequence, and a later step may overwrite upgradeString:
        // activity inference, then the PROCESS action rename, then the ADOBJECTEXIST rename.
        public override string UpgradeAML(string strTagline, int MajorVersion, int MinorVersion, int ReleaseVersion)
        {

            // Stays empty unless some rewrite applies; the final step uses that emptiness to
            // choose between the rewritten text and the original.
            string upgradeString = string.Empty;
            // Set only when no attribute name starting with activity follows a space, matched in
            // any case; the first attribute found in the chain below then decides the value.
            string activityType = string.Empty;
            //if missing activity type, add it
            if (strTagline.IndexOf(" activity", StringComparison.OrdinalIgnoreCase) < 0)
            {
                //get the activity type
                if (strTagline.IndexOf(" laststep=\"", StringComparison.OrdinalIgnoreCase) >= 0) activityType = "last_step";
                else if (strTagline.IndexOf(" xpos=\"", StringComparison.OrdinalIgnoreCase) >= 0) activityType = "pixel_exists";
                else if (strTagline.IndexOf(" text=\"", StringComparison.OrdinalIgnoreCase) >= 0) activityType = "contains_text";
                else if (strTagline.IndexOf(" file=\"", StringComparison.OrdinalIgnoreCase) >= 0) activityType = "file_exist";
                else if (strTagline.IndexOf(" folder=\"", StringComparison.OrdinalIgnoreCase) >= 0) activityType = "folder_exist";
                else if (strTagline.IndexOf(" windowtitle=\"", StringComparison.OrdinalIgnoreCase) >= 0) activityType = "window_exists";
                else if (strTagline.IndexOf(" windowhandle=\"", StringComparison.OrdinalIgnoreCase) >= 0) activityType = "window_exists";
                else if (strTagline.IndexOf(" windowclass=\"", StringComparison.OrdinalIgnoreCase) >= 0) activityType = "window_exists";
                else if (strTagline.IndexOf(" filea=\"", StringComparison.OrdinalIgnoreCase) >= 0) activityType = "comparefiles";
                else if (strTagline.IndexOf(" process=\"", StringComparison.OrdinalIgnoreCase) >= 0) activityType = "process_running";
                // The first match in the chain wins, e.g. a tag holding both text="..." and
                // file="..." becomes contains_text. The insertion needs the tag name written as
                // uppercase AMIF and replaces every occurrence of that text. If nothing matched,
                // upgradeString stays empty.
                if (activityType != string.Empty) upgradeString = strTagline.Replace("AMIF", "AMIF ACTIVITY=\"" + activityType + "\"");
            }
            //make sure attributes match current value
            if (strTagline.Contains("PROCESS") || strTagline.Contains("PROCESSID"))
            {
                // The second test matters because PROCESSACTION="end" contains ACTION="end" as a
                // substring, so an already-renamed tag is left alone. These Contains checks are
                // case-sensitive, unlike the inference above.
                if (strTagline.Contains("ACTION=\"end\"") && !strTagline.Contains("PROCESSACTION=\"end\""))
                {
                    // Builds on the activity rewrite when one was made, so both changes end up in
                    // the result.
                    if (string.IsNullOrEmpty(upgradeString))
                    {
                        upgradeString = strTagline.Replace("ACTION=\"end\"", "PROCESSACTION=\"end\"");
                    }
                    else
                    {
                        upgradeString = upgradeString.Replace("ACTION=\"end\"", "PROCESSACTION=\"end\"");
                    }
                }
            }
            //AD OBJECT now has ACTIVITY="ADOBJECTEXIST" (not TYPE="ADOBJECTEXIST"
            if (strTagline.Contains("TYPE=\"ADOBJECTEXIST\""))
            {
                // This replacement starts again from strTagline, so for such a tag any earlier
                // rewrite held in upgradeString is replaced by this one.
                upgradeString = strTagline.Replace("TYPE=\"ADOBJECTEXIST\"", "ACTIVITY=\"adobjectexist\"");
            }

            // Whichever text is chosen, it goes through GetCorrectIFAML2 for the accessibility
            // attribute.
            if (!string.IsNullOrEmpty(upgradeString))
            {
               
                return GetCorrectIFAML2(upgradeString);
              
            }
            else
            {
                return GetCorrectIFAML2(strTagline);
                
            }

           
        }

        // For a window_exists tag with CONTAINSOBJECT="YES" and no ACCESSIBILITYENGINE text
        // anywhere, inserts ACCESSIBILITYENGINE="active" just before CONTAINSOBJECT=, e.g.
        // CONTAINSOBJECT="YES" becomes ACCESSIBILITYENGINE="active" CONTAINSOBJECT="YES". Every
        // other tag is returned as given, and all three tests are case-sensitive substring checks.
        private string GetCorrectIFAML2(string incomingAML)
        {
            if (incomingAML.Contains("ACTIVITY=\"window_exists\""))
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

        // Wraps the tag in a temporary root so it parses as XML; a bare start tag is closed for
        // parsing and given back bare. If parsing fails, node stays null and the tag goes to the
        // base upgrade unchanged.
        public override string UpgradeAML3(string strTagline, Version incomingVersion)
        {
          
            XmlDocument xDoc = new XmlDocument();
            XmlElement node = null;
            // A tag is bare when it neither ends in /> nor contains a closing tag, e.g. <AMIF
            // ACTIVITY="x">; it would not parse alone, so it is parsed as <AMIF ACTIVITY="x"/>.
            bool bareStartTag = !strTagline.TrimEnd().EndsWith("/>") && !strTagline.Contains("</");
            try
            {
                string xmlStr = string.Format("<UpgradeNode>{0}</UpgradeNode>", bareStartTag ? strTagline.TrimEnd().TrimEnd('>') + "/>" : strTagline);
                xDoc.LoadXml(xmlStr);
                // If the first child is not an element, the cast throws inside the try and node
                // stays null, just as it does for a parse error.
                node = (XmlElement)xDoc.SelectSingleNode("//UpgradeNode").FirstChild;
            }
            catch { }

            if (node != null)
            {
                if (node.HasAttribute("OBJECTPROPERTYSETS"))
                {
                    // The engine attribute is added when the property sets mention
                    // WindowsAccessibility or do not mention Toolkit; only a value naming Toolkit
                    // without WindowsAccessibility is left without it. An existing
                    // ACCESSIBILITYENGINE is never overwritten.
                    if ((node.GetAttributeNode("OBJECTPROPERTYSETS").Value.Contains("WindowsAccessibility")) || !(node.GetAttributeNode("OBJECTPROPERTYSETS").Value.Contains("Toolkit")))
                    {
                        if (!node.HasAttribute("ACCESSIBILITYENGINE"))
                        {                            
                            // Appending the empty attribute and then setting it leaves one
                            // ACCESSIBILITYENGINE attribute whose value is active.
                            node.Attributes.Append(xDoc.CreateAttribute("ACCESSIBILITYENGINE"));
                            node.SetAttribute("ACCESSIBILITYENGINE", "active");
                        }
                    }
                }              
                // XmlDocument writes an empty element ending in " />"; for a bare input that
                // ending is turned back into ">" so the caller gets a start tag again.
                strTagline = bareStartTag ? node.OuterXml.Replace(" />", ">") : node.OuterXml;
                             
            }
            return base.UpgradeAML3(strTagline, incomingVersion);
        }

    }
}
