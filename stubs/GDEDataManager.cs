// Stand-in for the GameDataEditor runtime: reads the game data file (JSON under Resources/, each
// entry naming its "_schema"; a reference to another entry is its key) and keeps one live object
// per key, so a change is seen by every later read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace GameDataEditor
{
    public static class GDEDataManager
    {
        public static GDEDataDictionary DataDictionary;

        public static bool Init(string dataFilePath)
        {
            TextAsset data = Resources.Load<TextAsset>(dataFilePath);
            if (data == null) return false;
            DataDictionary = new GDEDataDictionary(JsonDocument.Parse(data.text).RootElement);
            return true;
        }

        public static List<string> GetKeysBySchema(string schema)
        {
            return DataDictionary.root.EnumerateObject()
                .Where(p => p.Value.GetProperty("_schema").GetString() == schema)
                .Select(p => p.Name).ToList();
        }
    }

    public class GDEDataDictionary
    {
        internal JsonElement root;
        Dictionary<string, object> live = new Dictionary<string, object>();

        public GDEDataDictionary(JsonElement root) { this.root = root; }

        public bool TryGetCustom<T>(string key, out T value) where T : class
        {
            value = Get(key, typeof(T)) as T;
            return value != null;
        }

        object Get(string key, Type type)
        {
            object item;
            JsonElement entry;
            if (live.TryGetValue(key, out item)) return item;
            if (!root.TryGetProperty(key, out entry)) return null;
            live[key] = item = Activator.CreateInstance(type);
            type.GetField("Key")?.SetValue(item, key);
            foreach (JsonProperty p in entry.EnumerateObject())
            {
                var field = type.GetField(p.Name);
                if (field != null) field.SetValue(item, Read(p.Value, field.FieldType));
            }
            return item;
        }

        object Read(JsonElement value, Type type)
        {
            if (type.IsGenericType)
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (JsonElement e in value.EnumerateArray()) list.Add(Read(e, type.GetGenericArguments()[0]));
                return list;
            }
            if (value.ValueKind == JsonValueKind.String && type != typeof(string)) return Get(value.GetString(), type);
            return value.Deserialize(type);
        }
    }
}
