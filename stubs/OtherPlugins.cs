// Stand-in of the product's other plug-ins (file, system, window, text, directory), which are not
// rebuilt here: only the activity types, error codes and messages that this plug-in names. Their
// [Activity] Id is the one that the core actions' UpgradeAML writes for them.
using BelveNex.Plugins;

namespace BelveNex.Plugins.File.Activities.File
{
    /// <summary>
    /// These activity classes have empty bodies, so DescribeStep and DeclareExceptions keep the
    /// base class's do-nothing members. A step that resolves to one of them describes nothing and
    /// declares no errors here. The other plug-ins' real activities are not rebuilt.
    /// </summary>
    [Activity(Id = "file")] public class WaitForFileActivity : ActivityInfo { }
    [Activity(Id = "folder")] public class LoopFilesActivity : ActivityInfo { }
    [Activity(Id = "filecontents")] public class LoopFileContentActivity : ActivityInfo { }
    [Activity(Id = "file_exist")] public class IfFileExistsActivity : ActivityInfo { }
    [Activity(Id = "folder_exist")] public class IfFolderExistsActivity : ActivityInfo { }
    [Activity(Id = "comparefiles")] public class IfCompareFilesActivity : ActivityInfo { }
}

namespace BelveNex.Plugins.File.Actions
{
    public enum FileError { FolderNotExist = 13001, DatasetNotPopulate = 13002 }
}

namespace BelveNex.Plugins.SystemPlugin.Activities.Processes
{
    [Activity(Id = "process")] public class WaitProcessActivity : ActivityInfo { }
    [Activity(Id = "processes")] public class LoopProcessesActivity : ActivityInfo { }
    [Activity(Id = "process_running")] public class IfProcessRunningActivity : ActivityInfo { }
}

namespace BelveNex.Plugins.SystemPlugin.Activities.Registry
{
    public class LoopValuesActivity : ActivityInfo { }
}

namespace BelveNex.Plugins.Dissection.Activities.Window
{
    [Activity(Id = "window")] public class BamWaitActivity : ActivityInfo { }
    [Activity(Id = "windows")] public class LoopWindowsActivity : ActivityInfo { }
    [Activity(Id = "window_exists")] public class BamWindowExistsActivity : ActivityInfo { }
}

namespace BelveNex.Plugins.Dissection.Activities.Interactivity
{
    [Activity(Id = "listcontrol")] public class BamLoopListActivity : ActivityInfo { }
    [Activity(Id = "treecontrol")] public class BamLoopTreeActivity : ActivityInfo { }
}

namespace BelveNex.Plugins.Text.Activities.Text
{
    [Activity(Id = "list")] public class LoopTextListActivity : ActivityInfo { }
    [Activity(Id = "contains_text")] public class ContainsTextActivity : ActivityInfo { }
}

namespace BelveNex.Plugins.ActiveDirectory.Activities.ActiveDirectory
{
    [Activity(Id = "adobjectexist")] public class ObjectExistActivity : ActivityInfo { }
}

namespace BelveNex.Plugins.Dissection
{
    public enum WindowError
    {
        ErrorCannotFocusWindow = 14001, ErrorCannotCloseWindow = 14002, ErrorCannotResizeWindow = 14003,
        ErrorCannotMoveWindow = 14004, ErrorPixelOutOfRange = 14005
    }

    public enum ActiveAccessibilityError { ErrorWindowNotFound = 14101, ErrorObjectNotFound = 14102 }
}

namespace BelveNex.Resources.Plugins.Dissection
{
    public static class R
    {
        public static string ErrorCannotFocusWindow => "The window could not be focused.";
        public static string ErrorCannotCloseWindow => "The window could not be closed.";
        public static string ErrorCannotResizeWindow => "The window could not be resized.";
        public static string ErrorCannotMoveWindow => "The window could not be moved.";
        public static string ErrorPixelOutOfRange => "The pixel is outside the window.";
        public static string ErrorWindowNotFound => "The window was not found.";
        public static string ErrorObjectNotFound => "The object was not found.";
    }
}

namespace BelveNex.ActionPlugin
{
    public enum DatasetError { DatasetMissing = 20120, ErrorMissingDatasetName = 20121 }
}
