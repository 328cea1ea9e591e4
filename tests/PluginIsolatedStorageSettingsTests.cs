/*
 * Tests what PluginIsolatedStorageSettings adds on top of its abstract members, using a subclass
 * backed by a plain Dictionary that it returns as InnerRepresentation. One test sends a null key
 * through the IDictionary and IDictionary<string, object> entry points. The other checks that the
 * generic reads show the inner dictionary's entries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Maps.Core;
using Xunit;

namespace Tests
{
    public class PluginIsolatedStorageSettingsTests
    {
        private class DictionarySettings : PluginIsolatedStorageSettings
        {
            private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

            protected override Dictionary<string, object> InnerRepresentation { get { return _values; } }
            public override bool IsBackedByFile { get { return false; } }
            public override int Count { get { return _values.Count; } }
            public override ICollection Keys { get { return _values.Keys; } }
            public override ICollection Values { get { return _values.Values; } }
            public override object this[string key] { get { return _values[key]; } set { _values[key] = value; } }
            public override void Add(string key, object value) { _values.Add(key, value); }
            public override void Clear() { _values.Clear(); }
            public override bool Contains(string key) { return _values.ContainsKey(key); }
            public override bool Remove(string key) { return _values.Remove(key); }
            public override void Save() { }
            /// <summary>
            /// This typed TryGetValue throws, so the passing generic TryGetValue in the second test
            /// shows that the interface member does not go through it.
            /// </summary>
            public override bool TryGetValue<T>(string key, out T value) { throw new NotSupportedException(); }
        }

        [Fact]
        public void TheDictionaryEntryPointsRefuseANullKey()
        {
            IDictionary dictionary = new DictionarySettings();
            // Calling through the interfaces reaches their implementations, not the subclass
            // overrides such as Contains(string).
            IDictionary<string, object> generic = (IDictionary<string, object>)dictionary;
            object value;

            // Dictionary also throws ArgumentNullException on a null key. Only the message text
            // shows that the library's own check ran before the inner dictionary was reached.
            Action<Action> refused = call => Assert.StartsWith("parameter is null", Assert.Throws<ArgumentNullException>(call).Message);

            refused(() => value = dictionary[null]);
            refused(() => dictionary.Add(null, 1));
            refused(() => dictionary.Contains(null));
            refused(() => dictionary.Remove(null));
            refused(() => generic.ContainsKey(null));
            refused(() => generic.TryGetValue(null, out value));
        }

        [Fact]
        public void TheGenericMembersReadTheInnerDictionary()
        {
            DictionarySettings settings = new DictionarySettings();
            settings.Add("zoom", 12);
            IDictionary<string, object> generic = settings;
            object value;

            Assert.True(generic.TryGetValue("zoom", out value));
            Assert.Equal(12, value);
            Assert.True(generic.ContainsKey("zoom"));
            // Keys, Values and enumeration through the generic interface all come from the single
            // "zoom" entry of the inner dictionary.
            Assert.Equal(new[] { "zoom" }, generic.Keys);
            Assert.Equal(new object[] { 12 }, generic.Values);
            Assert.Equal(new[] { new KeyValuePair<string, object>("zoom", 12) }, generic);
        }
    }
}
