/*
 * Test helpers that start Form1 on the sample track list under the test base directory. They reach
 * its controls by name and its private fields and methods by reflection. Start and PumpUntil let
 * the form's timer and sound callbacks run on the test thread while a test polls a condition;
 * Wanted and AssertStage wait through PumpUntil. StageLevels and AssertStage take expected layer
 * levels from a separate parse of the same file. Parallel test runs are turned off for the whole
 * assembly.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NAudio.Wave;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AmbianceRunner.Tests
{
    /// <summary>
    /// Starts Form1 as Program does, on the sample data beside the tests, and drives it through
    /// its controls while pumping its messages, so that its own timer ticks.
    /// </summary>
    internal static class Running
    {
        /// <summary>
        /// Fade step for FastFades, also used as AssertStage's tolerance.
        /// </summary>
        public const float Step = 0.01f;

        public static readonly string TrackFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Ambiance", "AmbianceTracks.xml");

        /// <summary>
        /// Parsed once on first use, so later edits to the file do not change the expected levels.
        /// </summary>
        private static readonly List<Form1.CTrack> SampleTracks = Form1.GetTracks(TrackFile);

        /// <summary>
        /// The City display names; the track button test relies on there being exactly two.
        /// </summary>
        public static readonly string[] CityTracks = { "City Streets", "Downtown Chase" };

        public static Form1 Start()
        {
            // Program builds its form before any synchronization context exists, so NAudio's
            // devices call back through a function.
            Application.EnableVisualStyles();
            SynchronizationContext.SetSynchronizationContext(null);
            Form1 form = new Form1();
            // Stops the timer, the tracks and the vacuum output when a test's using block disposes
            // the form, so nothing keeps playing or ticking afterward.
            form.Disposed += (sender, e) =>
            {
                Field<System.Windows.Forms.Timer>(form, "myTimer").Stop();
                form.StopTracks();
                Field<WaveOut>(form, "VacuumOut").Stop();
            };
            // Showing the form creates its window, which its timer messages need. The status is
            // then polled for up to the default ten seconds.
            form.Show();
            Assert.True(PumpUntil(() => Status(form).StartsWith("Finished loading")), Status(form));
            return form;
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested containers too; a wrong name throws because the result array is
            // empty.
            return (T)form.Controls.Find(name, true)[0];
        }

        public static string Title(Form1 form)
        {
            return Find<Label>(form, "TrackTitleLabel").Text;
        }

        public static string Status(Form1 form)
        {
            return Find<StatusStrip>(form, "statusStrip1").Items[0].Text;
        }

        public static T Field<T>(object target, string name)
        {
            // The lookup is always on Form1, so only its private instance fields can be reached; a
            // wrong name fails with a null field.
            return (T)typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        public static void SetField(object target, string name, object value)
        {
            typeof(Form1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }

        public static void Invoke(object target, string method, params object[] arguments)
        {
            // Uses the target's runtime type, so inherited protected methods such as a
            // PictureBox's OnClick are found.
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, arguments);
        }

        public static bool PumpUntil(Func<bool> done, int milliseconds = 10000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                // DoEvents runs pending messages, including timer ticks and control events, before
                // each check.
                Application.DoEvents();
                if (done())
                {
                    return true;
                }
                Thread.Sleep(1);
            }
            // One last check after the timeout, so a condition met on the final pump still passes.
            return done();
        }

        public static void Pump(int milliseconds)
        {
            PumpUntil(() => false, milliseconds);
        }

        /// <summary>
        /// Sets a wanted level and waits for the form to take it as its event.
        /// </summary>
        public static void Wanted(Form1 form, int level)
        {
            Find<TrackBar>(form, "WantedBar").Value = level;
            // Only level 0 maps to None, so this holds only when no driving, boating, flight or
            // fight flag is set.
            Assert.True(PumpUntil(() => Field<Form1.PlayType>(form, "Event") == (level > 0 ? Form1.PlayType.Wanted : Form1.PlayType.None)));
        }

        public static void FastFades(Form1 form)
        {
            Find<NumericUpDown>(form, "AttackUpDown").Value = (decimal)Step;
            Find<NumericUpDown>(form, "DecayUpDown").Value = (decimal)Step;
        }

        public static float[] Layers(Form1 form)
        {
            // Current volumes of Amb1Ch through Amb8Ch, in layer order.
            return Enumerable.Range(1, 8).Select(n => Field<WaveChannel32>(form, "Amb" + n + "Ch").Volume).ToArray();
        }

        public static float[] StageLevels(string displayName, int stage)
        {
            Form1.CTrack track = SampleTracks.Find(t => t.DisplayName == displayName);
            float[][] levels = { track.Vol1, track.Vol2, track.Vol3, track.Vol4, track.Vol5, track.Vol6, track.Vol7, track.Vol8 };
            // Stages are 1-based, so stage 1 reads index 0 of each layer's six values.
            return levels.Select(level => level[stage - 1]).ToArray();
        }

        public static bool Near(float[] actual, float[] expected, float tolerance)
        {
            // Zip stops at the shorter array, so extra entries on either side are ignored.
            return actual.Zip(expected, (a, b) => Math.Abs(a - b) <= tolerance).All(near => near);
        }

        /// <summary>
        /// Waits until the loaded track is the one named (with null, any), and every layer stands
        /// within a fade step of that track's level for the stage times the master volume.
        /// </summary>
        public static void AssertStage(Form1 form, string displayName, int stage)
        {
            // The bar reads 0 to 100, so 25 gives a master of 0.25.
            float master = Find<TrackBar>(form, "VolumeBar").Value * 0.01f;
            // Recomputed on every poll, because the title, and with it the levels, can change
            // while waiting.
            Func<float[]> expected = () => StageLevels(Title(form), stage).Select(level => level * master).ToArray();
            // The tolerance allows one fade step plus float rounding.
            Assert.True(PumpUntil(() => (displayName == null || Title(form) == displayName) && Near(Layers(form), expected(), Step + 0.001f)),
                Title(form) + " stage " + stage + ": " + string.Join(" ", Layers(form)));
        }

        public static bool[] Stars(Form1 form)
        {
            // A star counts as lit when the red value of its top-left pixel is 255.
            return Enumerable.Range(1, 6).Select(n => ((Bitmap)Find<PictureBox>(form, "WantedStar" + n).Image).GetPixel(0, 0).R == 255).ToArray();
        }
    }
}
