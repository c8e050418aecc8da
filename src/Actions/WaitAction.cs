/*
 * Registers the wait action under the tag "amwait", with WaitTimeActivity as the default, and maps
 * the legacy ACTION parameter to WAITMODE. It pulls the window, process and file wait activities
 * in from other plugins through ExternalActivityReference, and it declares runtime, window,
 * accessibility and file errors. Its two upgrade methods rewrite old step XML. UpgradeAML turns
 * AMPAUSE and the separate AMWAITFOR* tags into AMWAIT tags with an ACTIVITY attribute, then
 * passes the result through GetCorrectWindowsWaitAML2. UpgradeAML3 parses the tag and adds
 * ACCESSIBILITYENGINE="active" where the object property sets call for it, before it hands the tag
 * on to the base upgrade.
 */
using System;
using System.Collections.Generic;
using VariableRes = BelveNex.Resources.Plugins.Variable;
using CoreRes = BelveNex.Resources.Plugins.Core;
using BelveNex.Plugins.Core.Activities.Wait;
using BelveNex.Plugins.Core.Binders;
using BelveNex.Plugins.File.Activities.File;
using BelveNex.Plugins.SystemPlugin.Activities.Processes;
using BelveNex.Plugins.Dissection.Activities.Window;
using System.Xml;

namespace BelveNex.Plugins.Core.Actions
{
    /// <summary>
    /// Class to describe wait actoin
    /// </summary>
    [ActionAttribute(Tag = "amwait", DefaultActivity = typeof(WaitTimeActivity))]
    [ParameterMap(From = "ACTION", To = "WAITMODE")]
    [ActionMetadata(ResourceClass = typeof(CoreRes.R), TitleResource = "ActionTitleWait", DescriptionResource = "ActionDescriptionWait1",
     KeywordsResource = "KeywordsWait", LicenseId = "625D0BD6-5D93-414D-899B-18FD3BA9C481", Category = ActionCategory.Miscellaneous,
     HelpId = 1006300)]
  [ExternalActivityReference(Id = "window", Type = typeof(BamWaitActivity), CategoryResource = "CategoryGUI", ResourceClass = typeof(CoreRes.R))]
    [ExternalActivityReference(Id = "process", Type = typeof(WaitProcessActivity), CategoryResource = "CategoryGeneral", ResourceClass = typeof(CoreRes.R))]
    [ExternalActivityReference(Id = "file", Type = typeof(WaitForFileActivity), CategoryResource = "CategoryGeneral", ResourceClass = typeof(CoreRes.R))]

    public class WaitAction : ActionInfo
    {
        #region ActionInfo Members

        /// <summary>
        /// Gets the exceptions for wait action.
        /// </summary>
        /// <param name="exceptions">Ienumerable of exceptions.</param>
        public override void DeclareExceptions(IList<BelveNex.Exceptions.BelveNexException> exceptions)
        {
            // The base exceptions come first; the three engine runtime exceptions after them are
            // built with their default constructors.
            base.DeclareExceptions(exceptions);
            exceptions.Add(new BelveNex.Engine.RunTime.Exceptions.ActionNotSupportedException());
            exceptions.Add(new BelveNex.Engine.RunTime.Exceptions.VariableNotFoundException());
            exceptions.Add(new BelveNex.Engine.RunTime.Exceptions.VariableUpdateException());
            // These window errors come from the Dissection plugin, because the window wait
            // activity (BamWaitActivity) is supplied by that plugin.
            exceptions.Add(new Exceptions.ActivityException(Dissection.WindowError.ErrorCannotFocusWindow, BelveNex.Resources.Plugins.Dissection.R.ErrorCannotFocusWindow));
            exceptions.Add(new Exceptions.ActivityException(Dissection.WindowError.ErrorCannotCloseWindow, BelveNex.Resources.Plugins.Dissection.R.ErrorCannotCloseWindow));
            exceptions.Add(new Exceptions.ActivityException(Dissection.WindowError.ErrorCannotResizeWindow, BelveNex.Resources.Plugins.Dissection.R.ErrorCannotResizeWindow));
            exceptions.Add(new Exceptions.ActivityException(Dissection.WindowError.ErrorCannotMoveWindow, BelveNex.Resources.Plugins.Dissection.R.ErrorCannotMoveWindow));
            exceptions.Add(new Exceptions.ActivityException(Dissection.WindowError.ErrorPixelOutOfRange, BelveNex.Resources.Plugins.Dissection.R.ErrorPixelOutOfRange));
            // These accessibility lookup errors cover a window, or an object inside it, that
            // cannot be found while waiting.
            exceptions.Add(new Exceptions.ActivityException(Dissection.ActiveAccessibilityError.ErrorWindowNotFound, BelveNex.Resources.Plugins.Dissection.R.ErrorWindowNotFound));
            exceptions.Add(new Exceptions.ActivityException(Dissection.ActiveAccessibilityError.ErrorObjectNotFound, BelveNex.Resources.Plugins.Dissection.R.ErrorObjectNotFound));
            // These are file error codes, but their messages come from the Core resources, not
            // from the File plugin.
            exceptions.Add(new Exceptions.ActivityException(File.Actions.FileError.FolderNotExist, CoreRes.R.FoldernotExist));
            exceptions.Add(new Exceptions.ActivityException(File.Actions.FileError.DatasetNotPopulate, CoreRes.R.DatasetnotPopulate));


        }

        /// <summary>
        /// Gives proper order of wait action.
        /// </summary>
        /// <returns>Array of the type type</returns>
        protected override Type[] GetActivityOrder()
        {
            // The list mixes this plugin's own wait activities with the three external ones
            // referenced in the class attributes, so all seven appear in a single ordered list.
            return new Type[] { typeof(WaitForFileActivity), typeof(WaitPointerActivity), typeof(WaitProcessActivity), typeof(WaitTimeActivity), typeof(WaitUntilDateTimeActivity),
                                typeof(WaitPixelActivity), typeof(BamWaitActivity)};
        }

        #endregion

        #region IActionUpgrader Members

        /// <summary>
        /// Called by the system to update the Aml to 3.0.5 or higher version.
        /// </summary>
        /// <param name="strTagline">The actual tagline of the action.</param>
        /// <param name="MajorVersion">The Major version.</param>
        /// <param name="MinorVersion">The Minor version.</param>
        /// <param name="ReleaseVersion">The Release version.</param>
        /// <returns>string.</returns>
        public override string UpgradeAML(string strTagline, int MajorVersion, int MinorVersion, int ReleaseVersion)
        {
            // xml stays empty unless one of the rewrite branches below matches; that empty value
            // is what later selects the pass-through path.
            string xml = string.Empty;
            string someString = string.Empty;
            // The legacy pause rewrites apply only to tags that have no " activity" attribute yet
            // (matched without regard to case), so a tag that has already been upgraded is not
            // rewritten again.
            if (strTagline.IndexOf(" activity", StringComparison.OrdinalIgnoreCase) < 0)
            {
                // Example: <AMPAUSE ACTION="waitfor" ...> loses the ACTION attribute and becomes
                // <AMWAIT ...>, which leaves the default activity in effect.
                if (strTagline.IndexOf(" ACTION=\"waitfor\"", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    xml = strTagline.Replace(" ACTION=\"waitfor\"", "");
                    xml = xml.Replace("<AMPAUSE", "<AMWAIT");
                }
                // This branch starts from strTagline again, not from xml, so when it matches it
                // replaces any result of the waitfor branch. <AMPAUSE ACTION="waituntil" ...>
                // becomes <AMWAIT ACTIVITY="date_time" ...>.
                if (strTagline.IndexOf(" ACTION=\"waituntil\"", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    xml = strTagline.Replace(" ACTION=\"waituntil\"", "");
                    xml = xml.Replace("<AMPAUSE", "<AMWAIT ACTIVITY=\"date_time\"");
                }
                // A plain <AMPAUSE ...> with neither legacy ACTION value only gets its tag name
                // changed to AMWAIT.
                if (strTagline.IndexOf(" ACTION=\"waitfor\"", StringComparison.OrdinalIgnoreCase) < 0 &&
                    strTagline.IndexOf(" ACTION=\"waituntil\"", StringComparison.OrdinalIgnoreCase) < 0 && strTagline.Contains("<AMPAUSE"))
                { xml = strTagline.Replace("<AMPAUSE", "<AMWAIT"); }
            }
            // These old tag checks run even when the tag already has an activity attribute.
            // Example: <AMWAITFORFILE ACTION="changed" ...> becomes <AMWAIT ACTIVITY="file"
            // MODE="changed" ...>; without a recognised ACTION, only the tag name is changed.
            if (strTagline.Contains("AMWAITFORFILE"))
            {
                if (strTagline.Contains("ACTION=\"not_exist\"")) { xml = strTagline.Replace(" ACTION=\"not_exist\"", " MODE=\"not_exist\"").Replace("<AMWAITFORFILE", "<AMWAIT ACTIVITY=\"file\""); }
                else if (strTagline.Contains("ACTION=\"changed\"")) { xml = strTagline.Replace(" ACTION=\"changed\"", " MODE=\"changed\"").Replace("<AMWAITFORFILE", "<AMWAIT ACTIVITY=\"file\""); }
                else xml = strTagline.Replace("<AMWAITFORFILE", "<AMWAIT ACTIVITY=\"file\"");
            }
            // ACTION="end" is renamed to PROCESSACTION="end". Any other process tag only gets its
            // name changed to <AMWAIT ACTIVITY="process".
            if (strTagline.Contains("AMWAITFORPROCESS"))
            {
                if (strTagline.Contains("ACTION=\"end\"")) { xml = strTagline.Replace(" ACTION=\"end\"", " PROCESSACTION=\"end\"").Replace("<AMWAITFORPROCESS", "<AMWAIT ACTIVITY=\"process\""); }
                else xml = strTagline.Replace("<AMWAITFORPROCESS", "<AMWAIT ACTIVITY=\"process\"");
            }
            // The close, focus and background values move from ACTION to WINDOWACTION and are
            // checked in that order, so only the first match is renamed.
            if (strTagline.Contains("AMWAITFORWINDOW"))
            {
                if (strTagline.Contains("ACTION=\"close\"")) { xml = strTagline.Replace(" ACTION=\"close\"", " WINDOWACTION=\"close\"").Replace("<AMWAITFORWINDOW", "<AMWAIT ACTIVITY=\"window\""); }
                else if (strTagline.Contains("ACTION=\"focus\"")) { xml = strTagline.Replace(" ACTION=\"focus\"", " WINDOWACTION=\"focus\"").Replace("<AMWAITFORWINDOW", "<AMWAIT ACTIVITY=\"window\""); }
                else if (strTagline.Contains("ACTION=\"background\"")) { xml = strTagline.Replace(" ACTION=\"background\"", " WINDOWACTION=\"background\"").Replace("<AMWAITFORWINDOW", "<AMWAIT ACTIVITY=\"window\""); }
                else xml = strTagline.Replace("<AMWAITFORWINDOW", "<AMWAIT ACTIVITY=\"window\"");
            }

            // Both paths go through GetCorrectWindowsWaitAML2, so even a tag that needed no rename
            // can still gain its accessibility engine attribute.
            if (!string.IsNullOrEmpty(xml))
            {
                someString = GetCorrectWindowsWaitAML2(xml);
                return someString;
            }
            else
            {
                someString = GetCorrectWindowsWaitAML2(strTagline);
                return someString;
            }


        }
        /// <summary>
        /// Gets the correct version of window wait aml.
        /// </summary>
        /// <param name="incomingAML">The incoming xml.</param>
        /// <returns>The correct version of aml.</returns>
        private string GetCorrectWindowsWaitAML2(string incomingAML)
        {
            // The engine attribute is added only to window waits that look for an object and do
            // not name an engine yet, so running the method twice does not add it twice.
            if (incomingAML.Contains("ACTIVITY=\"window\"") && incomingAML.Contains("CONTAINSOBJECT=\"YES\"") && !incomingAML.Contains("ACCESSIBILITYENGINE"))
            {
                // Every "CONTAINSOBJECT=" has the engine attribute inserted before it. Example:
                // ... CONTAINSOBJECT="YES" becomes ... ACCESSIBILITYENGINE="active"
                // CONTAINSOBJECT="YES".
                incomingAML = incomingAML.Replace("CONTAINSOBJECT=", "ACCESSIBILITYENGINE=\"active\" CONTAINSOBJECT=");
            }
            return incomingAML;
        }
        /// <summary>
        /// Updates an action's XML representation to newer version.
        /// </summary>
        /// <param name="strTagline">The actual tag line that needs to be upgraded.</param>
        /// <param name="incomingVersion">The incoming version of the aml.</param>
        public override string UpgradeAML3(string strTagline, Version incomingVersion)
        {

            // Setting XmlResolver to null stops the document from resolving external resources
            // such as DTDs or entities while it parses the tagline.
            XmlDocument xdoc = new XmlDocument();
            xdoc.XmlResolver = null;
            XmlElement topNode = null;

            // If parsing fails, or the first child is not an element so the cast throws, the empty
            // catch leaves topNode null and the tagline goes to the base upgrade unchanged.
            try
            {
                // Wrapping the tagline in UpgradeNode gives the fragment a single root element, so
                // LoadXml can parse it.
                string sContent = string.Format("<UpgradeNode>{0}</UpgradeNode>", strTagline);
                xdoc.LoadXml(sContent);
                topNode = (XmlElement)xdoc.SelectSingleNode("//UpgradeNode").FirstChild;

            }
            catch { }

            if (topNode != null)
            {

                // The engine is added when the property sets name WindowsAccessibility, or do not
                // mention Toolkit at all. For example, "Toolkit" alone gets no engine, but
                // "WindowsAccessibility;Toolkit" does. A tag that already has ACCESSIBILITYENGINE
                // is left alone.
                if (topNode.HasAttribute("OBJECTPROPERTYSETS") && (topNode.GetAttributeNode("OBJECTPROPERTYSETS").Value.Contains("WindowsAccessibility") ||
                        !topNode.GetAttributeNode("OBJECTPROPERTYSETS").Value.Contains("Toolkit")) && !topNode.HasAttribute("ACCESSIBILITYENGINE"))
                {
                    // The attribute is first appended empty, then given the value "active".
                    topNode.Attributes.Append(xdoc.CreateAttribute("ACCESSIBILITYENGINE"));
                    topNode.SetAttribute("ACCESSIBILITYENGINE", "active");
                }

                // OuterXml serializes the element again, so quoting and attribute formatting
                // follow XmlDocument's output rather than the incoming text.
                strTagline = topNode.OuterXml;

            }

            // The base upgrade runs on every path, whether the tag was changed here or not.
            return base.UpgradeAML3(strTagline, incomingVersion);
        }
        #endregion
    }
}
