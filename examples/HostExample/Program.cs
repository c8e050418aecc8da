// The start: a short program that does the host's part for the plug-in, through the host's
// stand-in in stubs/. `--catalogue` lists what the plug-in offers; a file of AML step tags, one a
// line, is run step by step. The task's GUID, which secures values, is the setting
// BELVENEX_TASK_GUID (a fixed default, so a value secured by one run loads in the next).
using BelveNex.Plugins.Core;
using BelveNex.Plugins.Hosting;

var taskGuid = Guid.Parse(Environment.GetEnvironmentVariable("BELVENEX_TASK_GUID") ?? "6f1c2a9e-3b7d-4e58-9a21-0c4d8e7f5b13");
var host = new PluginHost(typeof(CorePlugin).Assembly, taskGuid);

if (args.Length != 1)
{
    Console.Error.WriteLine("usage: HostExample --catalogue | HostExample STEPS.aml");
    return 2;
}

if (args[0] == "--catalogue")
{
    Console.WriteLine($"Group: {host.Plugin.Group}");
    foreach (var action in host.Actions)
    {
        Console.WriteLine($"{action.Tag}: {action.Title}");
        foreach (var activity in action.Activities)
        {
            Console.WriteLine(activity.IsExternal
                ? $"  activity {activity.Id}: {activity.Label} (another plug-in's, {activity.Category})"
                : $"  activity {activity.Id}: {activity.Label}");
            if (!activity.IsExternal)
                activity.DeclaredExceptions().ForEach(e => Console.WriteLine($"    declares {PluginHost.Describe(e)}"));
        }
        action.DeclaredExceptions().ForEach(e => Console.WriteLine($"  declares {PluginHost.Describe(e)}"));
    }
    return 0;
}

int failed = 0;
foreach (var line in File.ReadLines(args[0]).Where(l => l.Trim().Length > 0 && !l.StartsWith('#')))
{
    var step = host.Run(line);
    Console.WriteLine(step.Input);
    if (step.Upgraded != null) Console.WriteLine($"  upgraded: {step.Upgraded}");
    if (step.Activity != null) Console.WriteLine($"  action {step.Action.Tag} ({step.Action.Title}), activity {step.Activity.Id} ({step.Activity.Label})");
    if (step.Activity?.IsExternal == true) Console.WriteLine("  an activity of another plug-in: named, not loaded");
    if (step.Summary != null) Console.WriteLine($"  summary: {step.Summary}");
    step.Runtime.ForEach(r => Console.WriteLine($"  {r.Key} = {r.Value}"));
    if (step.Saved != null) Console.WriteLine($"  saved: {step.Saved}");
    if (step.Error != null)
    {
        Console.WriteLine($"  error: {step.Error}");
        failed++;
    }
}
return failed == 0 ? 0 : 1;
