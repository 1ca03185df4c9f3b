// Stand-in for the JSONObject library (global class JSONObject): builds, parses (System.Text.Json) and writes JSON.
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

public class JSONObject
{
    /// <summary>
    /// The library's Type also has BAKED, which this stub lacks.
    /// </summary>
    public enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL }

    /// <summary>
    /// Only i is public here. In the library, type, list, keys, str, n and b are public fields too,
    /// so code that reads them directly does not compile against this stub.
    /// </summary>
    Type type = Type.NULL;
    List<JSONObject> list;
    List<string> keys;
    string str;
    double n;
    bool b;
    public long i;

    public bool IsNumber { get { return type == Type.NUMBER; } }
    public bool IsObject { get { return type == Type.OBJECT; } }

    public JSONObject() { }
    public JSONObject(Type t)
    {
        type = t;
        if (t == Type.OBJECT || t == Type.ARRAY) { list = new List<JSONObject>(); if (t == Type.OBJECT) keys = new List<string>(); }
    }

    // Text that is not JSON leaves a NULL object.
    public JSONObject(string json)
    {
        try { using (var doc = JsonDocument.Parse(json)) Read(doc.RootElement); }
        catch (JsonException) { type = Type.NULL; }
    }

    void Read(JsonElement e)
    {
        switch (e.ValueKind)
        {
            case JsonValueKind.Object:
                type = Type.OBJECT; list = new List<JSONObject>(); keys = new List<string>();
                foreach (var p in e.EnumerateObject()) { var c = new JSONObject(); c.Read(p.Value); keys.Add(p.Name); list.Add(c); }
                break;
            case JsonValueKind.Array:
                type = Type.ARRAY; list = new List<JSONObject>();
                foreach (var v in e.EnumerateArray()) { var c = new JSONObject(); c.Read(v); list.Add(c); }
                break;
            case JsonValueKind.String: type = Type.STRING; str = e.GetString(); break;
            case JsonValueKind.Number:
                type = Type.NUMBER; n = e.GetDouble();
                long l; i = e.TryGetInt64(out l) ? l : (long)n;
                break;
            case JsonValueKind.True: case JsonValueKind.False: type = Type.BOOL; b = e.GetBoolean(); break;
            default: type = Type.NULL; break;
        }
    }

    public void Add(JSONObject obj)
    {
        if (type == Type.NULL) { type = Type.ARRAY; list = new List<JSONObject>(); }
        list.Add(obj);
    }

    public void AddField(string name, string val) { AddField(name, new JSONObject { type = Type.STRING, str = val }); }
    public void AddField(string name, int val) { AddField(name, new JSONObject { type = Type.NUMBER, n = val, i = val }); }
    public void AddField(string name, JSONObject obj)
    {
        if (type == Type.NULL) { type = Type.OBJECT; list = new List<JSONObject>(); keys = new List<string>(); }
        keys.Add(name);
        list.Add(obj);
    }

    public bool HasField(string name) { return type == Type.OBJECT && keys.Contains(name); }
    public JSONObject GetField(string name) { return HasField(name) ? list[keys.IndexOf(name)] : null; }

    public override string ToString()
    {
        var ms = new MemoryStream();
        using (var w = new Utf8JsonWriter(ms, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping })) Write(w);
        return Encoding.UTF8.GetString(ms.ToArray());
    }

    void Write(Utf8JsonWriter w)
    {
        switch (type)
        {
            case Type.OBJECT:
                w.WriteStartObject();
                for (int k = 0; k < list.Count; k++) { w.WritePropertyName(keys[k]); list[k].Write(w); }
                w.WriteEndObject();
                break;
            case Type.ARRAY:
                w.WriteStartArray();
                foreach (var c in list) c.Write(w);
                w.WriteEndArray();
                break;
            case Type.STRING: w.WriteStringValue(str); break;
            case Type.NUMBER: if (n == i) w.WriteNumberValue(i); else w.WriteNumberValue(n); break;
            case Type.BOOL: w.WriteBooleanValue(b); break;
            default: w.WriteNullValue(); break;
        }
    }
}
