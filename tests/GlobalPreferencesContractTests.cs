/*
 * Tests the PropertyChanged add and remove accessors of GlobalPreferencesContract. It uses a
 * minimal subclass whose SetValue only passes its key to NotifyPropertyChanged and whose readers
 * return nothing.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Maps.Core;
using Xunit;

namespace Tests
{
    public class GlobalPreferencesContractTests
    {
        private class Preferences : GlobalPreferencesContract
        {
            public override void SetValue(string key, object value, PersistMode persist) { NotifyPropertyChanged(key); }
            public override object GetValue(string key) { return null; }
            public override bool TryGetValue(string key, out object value) { value = null; return false; }
        }

        [Fact]
        public void AHandlerHearsChangesUntilItIsRemoved()
        {
            Preferences preferences = new Preferences();
            List<string> heard = new List<string>();
            PropertyChangedEventHandler handler = (sender, e) => heard.Add(e.PropertyName);

            preferences.PropertyChanged += handler;
            preferences.SetValue("Units", DistanceUnit.Miles, PersistMode.Session);
            preferences.PropertyChanged -= handler;
            // This SetValue still notifies, yet heard keeps one entry, so removing the handler
            // really detached it.
            preferences.SetValue("Units", DistanceUnit.Kilometers, PersistMode.Session);

            Assert.Equal(new[] { "Units" }, heard);
        }
    }
}
