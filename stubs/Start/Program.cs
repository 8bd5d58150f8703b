// Stand-in for the game and BepInEx's chainloader: it does the host's part for a game folder named
// on the command line. It loads the plug-ins in dependency order, creating each and running its
// Awake as Unity does, raises OnVanillaPrefabsAvailable as Jotunn does once the game's prefabs
// exist, places one wooden portal, and prints what the game then holds.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using BepInEx;
using Jotunn.Managers;
using ValEx;

if (args.Length != 1)
{
    Console.Error.WriteLine("usage: Start <game folder>");
    return 1;
}
Directory.CreateDirectory(args[0]);
Environment.CurrentDirectory = args[0];

var plugins = new[] { typeof(Core), typeof(Materials), typeof(Armaments) }
    .Select(t => t.Assembly).Distinct().SelectMany(a => a.GetTypes())
    .Where(t => t.GetCustomAttribute<BepInPlugin>() != null)
    .OrderBy(t => t.GetCustomAttribute<BepInPlugin>().GUID, StringComparer.Ordinal).ToList();
var order = new List<Type>();
void Visit(Type plugin)
{
    if (order.Contains(plugin)) return;
    foreach (var dependency in plugin.GetCustomAttributes<BepInDependency>())
    {
        var found = plugins.FirstOrDefault(t => t.GetCustomAttribute<BepInPlugin>().GUID == dependency.DependencyGUID);
        if (found != null) Visit(found);
    }
    order.Add(plugin);
}
plugins.ForEach(Visit);

void Awake(object behaviour) =>
    behaviour.GetType().GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(behaviour, null);

foreach (var plugin in order)
{
    Console.WriteLine($"Loading {plugin.GetCustomAttribute<BepInPlugin>().GUID}");
    Awake(Activator.CreateInstance(plugin));
}
PrefabManager.OnVanillaPrefabsAvailable?.Invoke();
var portal = new TeleportWorld();
Awake(portal);

foreach (var item in ItemManager.Instance.Items)
{
    var recipe = item.Config == null ? "no recipe"
        : $"{item.Config.Amount} at {item.Config.CraftingStation} level {item.Config.MinStationLevel} from "
          + string.Join(", ", item.Config.Requirements.Select(r => $"{r.Amount} {r.Item}"));
    Console.WriteLine($"Item {item.Name} from {item.BaseName}: {recipe}");
}
foreach (var piece in PieceManager.Instance.Pieces)
{
    var config = piece.Config;
    Console.WriteLine($"Piece {piece.Name} from {piece.BaseName}: {config.PieceTable}, {config.Category}, {config.CraftingStation}, "
        + string.Join(", ", config.Requirements.Select(r => $"{r.Amount} {r.Item}"))
        + (config.Icon != null ? $", icon {config.Icon.name}" : ", no icon"));
}
Console.WriteLine($"Items: {ItemManager.Instance.Items.Count}, pieces: {PieceManager.Instance.Pieces.Count}");
Console.WriteLine($"Portal activation range: {portal.m_activationRange}");
Console.WriteLine($"Core.ModuleCount: {Core.ModuleCount}");
return 0;
