/*
 * Checks the order in which Contributor.Invoke runs its steps, and when it raises PropertyChanged.
 * The subclass's PreInvoke handler, PostInvoke handler and InvokeOverride all append to one Calls
 * list, so the entries show the order Invoke used. The Fail flag makes the action throw, to show
 * which steps Invoke skips then.
 */
using System;
using System.Collections.Generic;
using Microsoft.Maps.Core;
using Xunit;

namespace Tests
{
    public class ContributorTests
    {
        private class RecordingContributor : Contributor
        {
            public List<string> Calls = new List<string>();
            public bool Fail;

            public RecordingContributor()
            {
                PreInvoke += (sender, e) => Calls.Add("pre");
                PostInvoke += (sender, e) => Calls.Add("post");
            }

            protected override void InvokeOverride()
            {
                Calls.Add("invoke");
                // The action throws only after it has recorded "invoke", so the list proves the
                // action ran before the exception left Invoke.
                if (Fail)
                {
                    throw new InvalidOperationException();
                }
            }
        }

        [Fact]
        public void InvokeRaisesPreInvokeThenRunsTheActionThenRaisesPostInvoke()
        {
            RecordingContributor contributor = new RecordingContributor();

            contributor.Invoke();

            Assert.Equal(new[] { "pre", "invoke", "post" }, contributor.Calls);
        }

        [Fact]
        public void PostInvokeIsNotRaisedWhenTheActionThrows()
        {
            RecordingContributor contributor = new RecordingContributor { Fail = true };

            Assert.Throws<InvalidOperationException>(() => contributor.Invoke());

            Assert.Equal(new[] { "pre", "invoke" }, contributor.Calls);
        }

        [Fact]
        public void TextAndIsEnabledRaisePropertyChangedOnlyOnARealChange()
        {
            RecordingContributor contributor = new RecordingContributor();
            List<string> changed = new List<string>();
            contributor.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            // The expected list holds one Text entry and one IsEnabled entry. So repeating
            // "Traffic" raises nothing, setting IsEnabled to true counts as no change here, and
            // only the first false is reported.
            contributor.Text = "Traffic";
            contributor.Text = "Traffic";
            contributor.IsEnabled = true;
            contributor.IsEnabled = false;
            contributor.IsEnabled = false;

            Assert.Equal(new[] { "Text", "IsEnabled" }, changed);
        }
    }
}
