// Replacement for Easy Save 2: values saved by tag in files under Application.persistentDataPath,
// addressed as "file?tag=name" (an identifier with no tag addresses the file's untagged value).
// Each file holds a JSON object of tag -> value (System.Text.Json).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using UnityEngine;

public static class ES2
{
    static void Split(string identifier, out string file, out string tag)
    {
        var i = identifier.IndexOf("?tag=");
        file = i < 0 ? identifier : identifier.Substring(0, i);
        tag = i < 0 ? "" : identifier.Substring(i + 5);
    }

    static string PathOf(string file) { return Path.Combine(Application.persistentDataPath, file); }

    internal static JsonObject Read(string file)
    {
        var path = PathOf(file);
        return File.Exists(path) ? (JsonObject)JsonNode.Parse(File.ReadAllText(path)) : new JsonObject();
    }

    public static void Save<T>(T data, string identifier)
    {
        string file, tag;
        Split(identifier, out file, out tag);
        var all = Read(file);
        all[tag] = JsonSerializer.SerializeToNode(data);
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(PathOf(file), all.ToJsonString(new JsonSerializerOptions { WriteIndented = true }));
    }

    public static T Load<T>(string identifier)
    {
        string file, tag;
        Split(identifier, out file, out tag);
        var value = Read(file)[tag];
        if (value == null) throw new KeyNotFoundException("ES2: no data saved as " + identifier);
        return value.Deserialize<T>();
    }

    public static bool Exists(string identifier)
    {
        string file, tag;
        Split(identifier, out file, out tag);
        if (!File.Exists(PathOf(file))) return false;
        return identifier.IndexOf("?tag=") < 0 || Read(file).ContainsKey(tag);
    }

    public static string[] GetTags(string file) { return Read(file).Select(p => p.Key).ToArray(); }

    public static ES2Data LoadAll(string file) { return new ES2Data(Read(file)); }
}

// Every tag of one file, as LoadAll read them.
public class ES2Data
{
    readonly JsonObject values;
    internal ES2Data(JsonObject values) { this.values = values; }
    public string[] GetTags() { return values.Select(p => p.Key).ToArray(); }
    public T Load<T>(string tag) { return values[tag].Deserialize<T>(); }
}

// Named as a field type by the game; it sets no option.
public class ES2Settings
{
}
