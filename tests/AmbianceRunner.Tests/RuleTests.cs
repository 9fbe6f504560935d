/*
 * Tests the pieces the jobs rely on, one at a time. Track parsing runs on small lists written to
 * temporary files, and LoopStream runs over in-memory byte sources. One UpdateVolume step is
 * checked with fields set by reflection, and GetCurrentEvent is checked for its order of
 * precedence. The UpdateVolume test starts a full form but stops its timer, so only the direct
 * call moves the volumes. The GetCurrentEvent test builds a form without showing it and sets its
 * state fields directly.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using NAudio.Wave;
using Xunit;

namespace AmbianceRunner.Tests
{
    /// <summary>
    /// The rules the jobs rest on: reading the track list, looping a layer, stepping the fades
    /// and choosing the event.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// Wraps the fragments in a trackinfo root and parses them from a temporary file. The file
        /// is deleted in finally, even when parsing throws.
        /// </summary>
        private static List<Form1.CTrack> ReadTracks(string tracks)
        {
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllText(path, "<trackinfo>" + tracks + "</trackinfo>");
                return Form1.GetTracks(path);
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// Builds one track with a single stage at the given level: layer 1 at the given volume,
        /// layer 8 at 0.5 and the rest at 0. The volume is written with the current culture's
        /// separator.
        /// </summary>
        private static string Track(string name, string type, int level, float volume)
        {
            string stage = "<stage level=\"" + level + "\" vol1=\"" + volume + "\" vol2=\"0\" vol3=\"0\" vol4=\"0\" vol5=\"0\" vol6=\"0\" vol7=\"0\" vol8=\"0.5\"/>";
            return "<track><displayname>" + name + "</displayname><path>" + name + "</path><play type=\"" + type + "\">" + stage + "</play></track>";
        }

        [Fact]
        public void GetTracksSkipsTracksWithoutPlayAndKeepsEachTracksOwnLevels()
        {
            List<Form1.CTrack> tracks = ReadTracks(
                Track("first", "City", 1, 0.25f) +
                "<track><displayname>silent</displayname><path>silent</path></track>" +
                Track("second", "Driving", 3, 0.75f));

            // The track without a play element is dropped, and the order of the rest is kept.
            Assert.Equal(new[] { "first", "second" }, tracks.ConvertAll(t => t.DisplayName));
            // Each layer holds six stage values, and level n fills index n-1. Level 1 sets index
            // 0, and level 3 below sets index 2, with the others left at 0.
            Assert.Equal(new[] { 0.25f, 0, 0, 0, 0, 0 }, tracks[0].Vol1);
            Assert.Equal(new[] { 0.5f, 0, 0, 0, 0, 0 }, tracks[0].Vol8);
            Assert.Equal(new[] { 0, 0, 0.75f, 0, 0, 0 }, tracks[1].Vol1);

            // Levels are written with a point whatever the system's decimal separator.
            string track = Track("comma", "City", 1, 0.25f);
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // German formatting uses a comma as the decimal separator, so a parse tied to the
            // culture would misread the point.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(0.25f, ReadTracks(track)[0].Vol1[0]);
            }
            finally
            {
                // The thread's culture is restored even if the assert fails, so later tests on
                // this thread parse normally.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void TypeStringsGiveAreaAndScenario()
        {
            List<Form1.CTrack> tracks = ReadTracks(
                Track("city", "City", 1, 1) +
                Track("island", "Happiness", 1, 1) +
                Track("boat", "Boating", 1, 1) +
                Track("combat", "Combat", 1, 1) +
                Track("unknown", "Moon", 1, 1));

            // City and Happiness give areas and the Wanted scenario. Boating, Combat and the
            // unknown "Moon" fall back to area All and give Boating, Fight and None.
            Assert.Equal(new[] { Form1.AreaType.City, Form1.AreaType.HappinessIsland, Form1.AreaType.All, Form1.AreaType.All, Form1.AreaType.All },
                tracks.ConvertAll(t => t.PlayArea).ToArray());
            Assert.Equal(new[] { Form1.PlayType.Wanted, Form1.PlayType.Wanted, Form1.PlayType.Boating, Form1.PlayType.Fight, Form1.PlayType.None },
                tracks.ConvertAll(t => t.PlayScenario).ToArray());
        }

        private static RawSourceWaveStream Source(params byte[] bytes)
        {
            // At 8 kHz, 8-bit mono, each byte is one whole sample, so reads can stop at any byte
            // count.
            return new RawSourceWaveStream(new MemoryStream(bytes), new WaveFormat(8000, 8, 1));
        }

        [Fact]
        public void LoopStreamFillsABufferAcrossTheLoopPoint()
        {
            Form1.LoopStream loop = new Form1.LoopStream(Source(1, 2, 3));
            byte[] buffer = new byte[8];

            // Reading 7 bytes at offset 1 gives 1,2,3, then wraps to 1,2,3, then 1. buffer[0] is
            // left at 0, and the full count is returned.
            Assert.Equal(7, loop.Read(buffer, 1, 7));
            Assert.Equal(new byte[] { 0, 1, 2, 3, 1, 2, 3, 1 }, buffer);
        }

        [Fact]
        public void LoopStreamStopsOnAnEmptySourceOrWithLoopingOff()
        {
            byte[] buffer = new byte[8];
            // An empty source returns 0 at once instead of wrapping forever.
            Assert.Equal(0, new Form1.LoopStream(Source()).Read(buffer, 0, 8));

            Form1.LoopStream loop = new Form1.LoopStream(Source(1, 2, 3));
            loop.EnableLooping = false;
            // With looping off, only the three source bytes are returned.
            Assert.Equal(3, loop.Read(buffer, 0, 8));
        }

        [Fact]
        public void UpdateVolumeStepsTowardTheTargetWithinZeroAndOne()
        {
            using (Form1 form = Running.Start())
            {
                Running.Field<System.Windows.Forms.Timer>(form, "myTimer").Stop();
                Running.SetField(form, "TrackAttack", 0.1f);
                Running.SetField(form, "TrackDecay", 0.2f);
                float[] from = { 0.5f, 0.95f, 0.5f, 0.1f, 0.3f, 0, 0, 0 };
                float[] target = { 0.8f, 1.0f, 0.2f, 0, 0.3f, 0, 0, 0 };
                for (int n = 0; n < 8; n++)
                {
                    Running.Field<WaveChannel32>(form, "Amb" + (n + 1) + "Ch").Volume = from[n];
                    Running.SetField(form, "Amb" + (n + 1) + "TargetReal", target[n]);
                }

                form.UpdateVolume();

                // The five layers that move show each rule. 0.5 toward 0.8 rises by the attack to
                // 0.6. 0.95 toward 1.0 stops at 1.0 instead of 1.05. 0.5 toward 0.2 falls by the
                // decay to 0.3. 0.1 toward 0 stops at 0 instead of -0.1. 0.3 already at its target
                // stays put.
                Assert.True(Running.Near(Running.Layers(form), new[] { 0.6f, 1.0f, 0.3f, 0, 0.3f, 0, 0, 0 }, 0.0001f), string.Join(" ", Running.Layers(form)));
            }
        }

        [Fact]
        public void GetCurrentEventTakesWantedThenDrivingBoatingFlightAndFight()
        {
            // This form is never shown or started, so only the fields set below shape the result.
            using (Form1 form = new Form1())
            {
                List<Form1.CTrack> tracks = Form1.GetTracks(Running.TrackFile);
                Running.SetField(form, "AllTracks", tracks);
                Running.SetField(form, "WantedLevel", 1);
                Running.SetField(form, "Driving", true);
                Running.SetField(form, "Boating", true);
                Running.SetField(form, "InFlight", true);
                Running.SetField(form, "InPedFight", true);

                // With every flag set, Wanted wins; each flag is then cleared in turn to reveal
                // the next in order.
                Assert.Equal(Form1.PlayType.Wanted, form.GetCurrentEvent());
                Running.SetField(form, "WantedLevel", 0);
                Assert.Equal(Form1.PlayType.Driving, form.GetCurrentEvent());
                Running.SetField(form, "Driving", false);
                Assert.Equal(Form1.PlayType.Boating, form.GetCurrentEvent());
                Running.SetField(form, "Boating", false);
                Assert.Equal(Form1.PlayType.Flight, form.GetCurrentEvent());
                // With no Flight tracks left, the flight flag no longer counts, and the pedestrian
                // fight is chosen.
                tracks.RemoveAll(t => t.PlayScenario == Form1.PlayType.Flight);
                Assert.Equal(Form1.PlayType.Fight, form.GetCurrentEvent());
                Running.SetField(form, "InPedFight", false);
                Assert.Equal(Form1.PlayType.None, form.GetCurrentEvent());
            }
        }
    }
}
