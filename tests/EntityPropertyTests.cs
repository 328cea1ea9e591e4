/*
 * Tests Entity.RetrieveProperty: one property per name and type, refusal of a missing name or
 * type, a callback that is not chained twice, and refusal from another thread. A static
 * constructor starts one background thread that first reads Deployment.Current and then runs
 * queued actions one at a time. OnUiThread posts each test body to that queue, blocks until it is
 * done and rethrows any failure on the calling test thread.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows;
using Microsoft.Maps.Core;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Entity.RetrieveProperty only runs on the UI thread, the first thread to read
    /// Deployment.Current: every body here runs on one thread of this class's own.
    /// </summary>
    public class EntityPropertyTests
    {
        private static readonly BlockingCollection<Action> UiQueue = new BlockingCollection<Action>();

        static EntityPropertyTests()
        {
            Thread uiThread = new Thread(() =>
            {
                // Reading Current here, before any body runs, makes this thread the one whose
                // Dispatcher.CheckAccess returns true; the boolean itself is not needed.
                Deployment.Current.Dispatcher.CheckAccess();
                // GetConsumingEnumerable blocks while the queue is empty, so this loop waits for
                // more work instead of ending.
                foreach (Action action in UiQueue.GetConsumingEnumerable())
                {
                    action();
                }
            });
            // A background thread does not keep the process alive, even though its loop never ends
            // on its own.
            uiThread.IsBackground = true;
            uiThread.Start();
        }

        private static void OnUiThread(Action body)
        {
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                UiQueue.Add(() =>
                {
                    try
                    {
                        body();
                    }
                    catch (Exception e)
                    {
                        // Catching here keeps the shared loop alive for later tests and still
                        // reaches done.Set, so the waiting caller cannot hang on a failed body.
                        error = e;
                    }

                    done.Set();
                });
                done.Wait();
            }

            if (error != null)
            {
                // ExceptionDispatchInfo rethrows the exception with its original stack trace, so a
                // failed assertion inside body is reported where it happened.
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        [Fact]
        public void ANameGivesOneDependencyPropertyOfOneType()
        {
            OnUiThread(() =>
            {
                DependencyProperty first = Entity.RetrieveProperty("Tests.Rank", typeof(int));

                Assert.Same(first, Entity.RetrieveProperty("Tests.Rank", typeof(int)));
                Assert.Throws<ArgumentException>(() => Entity.RetrieveProperty("Tests.Rank", typeof(string)));
                // A new Entity with no value set reads the int default 0. The stub's DefaultValue
                // falls back to Activator.CreateInstance for value types when no metadata default
                // is set.
                Assert.Equal(0, new Entity().GetValue(first));
            });
        }

        [Fact]
        public void AMissingNameOrTypeIsRefused()
        {
            OnUiThread(() =>
            {
                Assert.Throws<ArgumentNullException>(() => Entity.RetrieveProperty(null, typeof(int)));
                Assert.Throws<ArgumentOutOfRangeException>(() => Entity.RetrieveProperty(string.Empty, typeof(int)));
                Assert.Throws<ArgumentNullException>(() => Entity.RetrieveProperty("Tests.Untyped", null));
            });
        }

        [Fact]
        public void ACallbackPassedTwiceFiresOncePerChange()
        {
            OnUiThread(() =>
            {
                int calls = 0;
                PropertyChangedCallback callback = (d, e) => calls++;
                Entity.RetrieveProperty("Tests.Label", typeof(string), callback);
                // The property is retrieved twice with the same callback. A single SetValue from
                // null to "Home" must still count 1, so the callback is not attached twice.
                DependencyProperty property = Entity.RetrieveProperty("Tests.Label", typeof(string), callback);

                new Entity().SetValue(property, "Home");

                Assert.Equal(1, calls);
            });
        }

        [Fact]
        public void AnotherThreadIsRefused()
        {
            // Running an empty body first makes sure the static constructor has run and the UI
            // thread has read Deployment.Current before the other thread calls RetrieveProperty.
            OnUiThread(() => { });
            Exception error = null;
            Thread other = new Thread(() => error = Record.Exception(() => Entity.RetrieveProperty("Tests.Other", typeof(int))));

            other.Start();
            other.Join();

            Assert.IsType<UnauthorizedAccessException>(error);
        }
    }
}
