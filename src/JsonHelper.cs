/*
 * Converts objects to and from SimpleJSON trees by reflection. ToJson walks a value into nodes and
 * writes them as text. FromJsonOverwrite and ApplyData parse text or take a node and copy matching
 * keys into an existing object. ToNode picks a conversion by the value's runtime type, and
 * FromNode picks one by the member's declared type, both recursing into arrays, lists and nested
 * objects. Fill passes each member's current value down, so nested objects are updated in place
 * rather than replaced.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

/// <summary>
/// Writes an object's public fields as JSON and overwrites them (and its public properties) from JSON text: strings, bools,
/// dates, numbers, enums (as numbers), arrays, lists and nested objects. A field whose key is missing
/// keeps its value.
/// </summary>
public static class JsonHelper
{
    public static string ToJson<T>(T obj)
    {
        return ToNode(obj).ToString();
    }

    public static void FromJsonOverwrite<T>(T obj, string json)
    {
        Fill(obj, DataSerializer.Deserialize(json));
    }

    public static string Serialize(this IJsonSerializable target)
    {
        return ToJson(target);
    }

    public static void ApplyData(this IJsonSerializable target, JSONNode data)
    {
        Fill(target, data);
    }

    private static JSONNode ToNode(object value)
    {
        if (value == null) return new JSONNull();
        // String is tested before IEnumerable because a string is itself enumerable and would
        // otherwise become an array of characters.
        if (value is string text) return new JSONString(text);
        if (value is bool flag) return new JSONBool(flag);
        // The round-trip "o" format keeps the ticks and the kind, which FromNode reads back with
        // RoundtripKind.
        if (value is DateTime time) return new JSONString(time.ToString("o", CultureInfo.InvariantCulture));
        if (value is Enum) return new JSONNumber(Convert.ToInt64(value));
        // Every other primitive becomes a double, so an int 3 is written as the number 3.
        if (value.GetType().IsPrimitive) return new JSONNumber(Convert.ToDouble(value, CultureInfo.InvariantCulture));
        if (value is IEnumerable items)
        {
            JSONArray array = new JSONArray();
            foreach (object item in items) array.Add(ToNode(item));
            return array;
        }
        JSONObject node = new JSONObject();
        foreach (FieldInfo field in value.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            node.Add(field.Name, ToNode(field.GetValue(value)));
        }
        return node;
    }

    private static void Fill(object target, JSONNode node)
    {
        foreach (FieldInfo field in target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (node.HasKey(field.Name))
            {
                // The field's current value is passed down as current, so a nested object that is
                // already present is filled rather than recreated.
                field.SetValue(target, FromNode(node[field.Name], field.FieldType, field.GetValue(target)));
            }
        }
        // Models such as SettingsOverride keep their values behind public properties.
        foreach (PropertyInfo property in target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
        {
            if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0 && node.HasKey(property.Name))
            {
                property.SetValue(target, FromNode(node[property.Name], property.PropertyType, property.GetValue(target)));
            }
        }
    }

    private static object FromNode(JSONNode node, Type type, object current)
    {
        if (node == null) return null;
        if (type == typeof(string)) return node.Value;
        if (type == typeof(bool)) return node.AsBool;
        if (type == typeof(DateTime)) return DateTime.Parse(node.Value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        if (type.IsEnum) return Enum.ToObject(type, node.AsLong);
        // Floating types are parsed from the node's text with the invariant culture, so "1.5"
        // becomes 1.5 for a double or 1.5f for a float.
        if (type == typeof(double) || type == typeof(float)) return Convert.ChangeType(double.Parse(node.Value, CultureInfo.InvariantCulture), type);
        // Other primitives go through a long, so 42 becomes 42L and ChangeType then gives an int
        // 42.
        if (type.IsPrimitive) return Convert.ChangeType(node.AsLong, type);
        if (type.IsArray)
        {
            Type elementType = type.GetElementType();
            JSONArray nodes = node.AsArray;
            // Elements are built with no current value, so arrays and lists are always replaced
            // rather than merged.
            Array array = Array.CreateInstance(elementType, nodes.Count);
            for (int i = 0; i < nodes.Count; i++) array.SetValue(FromNode(nodes[i], elementType, null), i);
            return array;
        }
        if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
        {
            IList list = (IList)Activator.CreateInstance(type);
            foreach (JSONNode item in node.AsArray.Children) list.Add(FromNode(item, type.GetGenericArguments()[0], null));
            return list;
        }
        // When current is null a new instance is created, which Activator builds through the
        // type's parameterless constructor.
        object target = current ?? Activator.CreateInstance(type);
        Fill(target, node);
        return target;
    }
}

/// <summary>JSON text to a node tree.</summary>
public static class DataSerializer
{
    public static JSONNode Deserialize(string data)
    {
        // Parsing is left entirely to SimpleJSON's JSON.Parse, which returns the root node of the
        // text.
        return JSON.Parse(data);
    }
}
