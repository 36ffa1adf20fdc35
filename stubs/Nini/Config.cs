// Stand-in for the outside library Nini (namespace Nini.Config), which no package registry here
// serves. Only the members the program calls; the INI reading and writing is done by the served
// package ini-parser-netstandard.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using IniParser;
using IniParser.Model;

namespace Nini.Config
{
    public interface IConfig
    {
        string Get(string key, string defaultValue);
        string GetString(string key, string defaultValue);
        int GetInt(string key, int defaultValue);
        double GetDouble(string key, double defaultValue);
        bool GetBoolean(string key, bool defaultValue);
        string[] GetKeys();
        void Set(string key, object value);
        void Remove(string key);
    }

    public interface IConfigSource
    {
        ConfigCollection Configs { get; }
    }

    /// <summary>
    /// The sections of a source by name; an unknown name gives null.
    /// </summary>
    public class ConfigCollection
    {
        private readonly IniData _data;

        internal ConfigCollection(IniData data)
        {
            _data = data;
        }

        public IConfig this[string name]
        {
            get { return _data.Sections.ContainsSection(name) ? new IniConfig(_data.Sections[name]) : null; }
        }

        public IConfig Add(string name)
        {
            _data.Sections.AddSection(name);
            return this[name];
        }
    }

    public class IniConfigSource : IConfigSource
    {
        private readonly IniData _data;
        private readonly ConfigCollection _configs;

        /// <summary>
        /// An empty source, written out by Save(path).
        /// </summary>
        public IniConfigSource()
        {
            _data = new IniData();
            _configs = new ConfigCollection(_data);
        }

        /// <summary>
        /// Reads the file (UTF-8); a missing or malformed file throws.
        /// </summary>
        public IniConfigSource(string filePath)
        {
            _data = new FileIniDataParser().ReadFile(filePath, Encoding.UTF8);
            _configs = new ConfigCollection(_data);
        }

        public ConfigCollection Configs
        {
            get { return _configs; }
        }

        public void Save(string filePath)
        {
            new FileIniDataParser().WriteFile(filePath, _data, new UTF8Encoding(false));
        }
    }

    internal class IniConfig : IConfig
    {
        private readonly KeyDataCollection _keys;

        internal IniConfig(KeyDataCollection keys)
        {
            _keys = keys;
        }

        public string Get(string key, string defaultValue)
        {
            return _keys.ContainsKey(key) ? _keys[key] : defaultValue;
        }

        public string GetString(string key, string defaultValue)
        {
            return Get(key, defaultValue);
        }

        public int GetInt(string key, int defaultValue)
        {
            string text = Get(key, null);
            return text == null ? defaultValue : int.Parse(text, CultureInfo.InvariantCulture);
        }

        public double GetDouble(string key, double defaultValue)
        {
            string text = Get(key, null);
            return text == null ? defaultValue : double.Parse(text, CultureInfo.InvariantCulture);
        }

        public bool GetBoolean(string key, bool defaultValue)
        {
            string text = Get(key, null);
            return text == null ? defaultValue : bool.Parse(text);
        }

        public string[] GetKeys()
        {
            List<string> names = new List<string>();
            foreach (KeyData key in _keys)
                names.Add(key.KeyName);
            return names.ToArray();
        }

        public void Set(string key, object value)
        {
            string text = Convert.ToString(value, CultureInfo.InvariantCulture);
            if (_keys.ContainsKey(key))
                _keys[key] = text;
            else
                _keys.AddKey(key, text);
        }

        public void Remove(string key)
        {
            _keys.RemoveKey(key);
        }
    }
}
