/*
 * Drives Form1 end to end through its controls, the way a user would. Each test starts a form with
 * Running.Start and then sets check boxes, track bars, lists or buttons. It then pumps messages
 * until the form's own timer has brought the layer volumes, title or status to the expected
 * values. Most tests call FastFades first, so each fade moves one Step per tick and AssertStage
 * settles within its wait. Private fields are read, and sometimes written, by reflection to
 * inspect streams and to backdate stage timers. Two tests rewrite the shared sample track list and
 * restore it in a finally block; tests in this assembly do not run in parallel.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NAudio.Wave;
using Xunit;

namespace AmbianceRunner.Tests
{
    /// <summary>
    /// One test a job, through the form as a user drives it.
    /// </summary>
    public class JobTests
    {
        [Fact]
        public void StartLoadsAWantedTrackOfTheFirstArea()
        {
            using (Form1 form = Running.Start())
            {
                // The title must be one of the two City display names; Start has already waited
                // for loading to finish, so the status is final.
                Assert.Contains(Running.Title(form), Running.CityTracks);
                Assert.StartsWith("Finished loading audio files.", Running.Status(form));
            }

            // A track folder with fewer than eight files plays them with the other layers silent.
            string original = File.ReadAllText(Running.TrackFile);
            // The new folder sits beside the sample track folders, so a track path naming it
            // resolves the same way as the real ones.
            string samples = Path.GetDirectoryName(Running.TrackFile);
            string folder = Directory.CreateDirectory(Path.Combine(samples, "five_layers")).FullName;
            try
            {
                // Sorting by name before taking five makes the copied set the same on every run.
                foreach (string file in Directory.GetFiles(Path.Combine(samples, "city_streets")).OrderBy(file => file).Take(5))
                {
                    File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
                }
                // Replacing the text between '>' and '<' repoints both City tracks at the
                // five-file folder, so whichever one is chosen loads only five files.
                File.WriteAllText(Running.TrackFile, original.Replace(">city_streets<", ">five_layers<").Replace(">downtown_chase<", ">five_layers<"));
                using (Form1 form = Running.Start())
                {
                    // A null display name lets AssertStage accept whichever City track was loaded.
                    Running.FastFades(form);
                    Running.Wanted(form, 1);
                    Running.AssertStage(form, null, 1);
                    // Only layer six is checked; with five files it is the first layer that has no
                    // file, and it is expected to be an empty stream rather than a failure.
                    Assert.Equal(0, Running.Field<Form1.LoopStream>(form, "Amb6").Length);
                    Assert.Equal(PlaybackState.Playing, Running.Field<WaveOut>(form, "AmbOut").PlaybackState);
                }
            }
            finally
            {
                // Restoring the file and deleting the folder happen even when an assert fails,
                // because every later test reads the same track list.
                File.WriteAllText(Running.TrackFile, original);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void WantedLevelBringsInItsStageHiddenOrSpotted()
        {
            using (Form1 form = Running.Start())
            {
                Running.FastFades(form);
                Running.Wanted(form, 2);
                // At level 2 and not spotted, stage 1 is expected.
                Running.AssertStage(form, null, 1);
                // Stars treats a red top-left pixel as lit, so only the first two of the six stars
                // are on.
                Assert.Equal(new[] { true, true, false, false, false, false }, Running.Stars(form));
                Assert.True(Running.PumpUntil(() => Running.Status(form) == "Criminal in the city"), Running.Status(form));

                // Spotting at the same wanted level is expected to move from stage 1 to stage 2.
                Running.Find<CheckBox>(form, "SpottedBox").Checked = true;
                Running.AssertStage(form, null, 2);

                // SpottedBox is still checked, so level 4 while spotted is expected at stage 5.
                // The area has not changed, so the title must still be a City track.
                Running.Wanted(form, 4);
                Running.AssertStage(form, null, 5);
                Assert.Equal(new[] { true, true, true, true, false, false }, Running.Stars(form));
                Assert.True(Running.PumpUntil(() => Running.Status(form) == "Felon in the city"), Running.Status(form));
                Assert.Contains(Running.Title(form), Running.CityTracks);
            }
        }

        [Fact]
        public void CombatClimbsWithTheThreat()
        {
            using (Form1 form = Running.Start())
            {
                Running.FastFades(form);
                // Each box stays checked when the next one is ticked, so the stage climbs from 1
                // to 3 as the threat adds up.
                Running.Find<CheckBox>(form, "FightBox").Checked = true;
                Running.AssertStage(form, null, 1);
                Running.Find<CheckBox>(form, "SpottedByEnemyBox").Checked = true;
                Running.AssertStage(form, null, 2);
                Running.Find<CheckBox>(form, "EnemyArmedBox").Checked = true;
                Running.AssertStage(form, null, 3);
                Assert.Contains(Running.Title(form), Running.CityTracks);
            }
        }

        [Fact]
        public void FlightMovesToItsSecondStageAfterAMinute()
        {
            using (Form1 form = Running.Start())
            {
                Running.FastFades(form);
                // Driving comes first so that flight is entered from a running event.
                Running.Find<CheckBox>(form, "SlowBox").Checked = true;
                Running.AssertStage(form, "Open Road", 1);
                // The stage timer is already more than a minute old when flight begins, yet stage
                // 1 is still expected. Starting flight must therefore not carry that stale time
                // forward.
                Running.SetField(form, "TimeFlightStageChanged", DateTime.Now.AddSeconds(-61).Ticks);
                Running.Find<CheckBox>(form, "FlightBox").Checked = true;
                Running.AssertStage(form, "High Altitude", 1);
                // Backdating by 61 seconds during flight stands in for a minute of waiting; the
                // next tick should then move to stage 2.
                Running.SetField(form, "TimeFlightStageChanged", DateTime.Now.AddSeconds(-61).Ticks);
                Running.AssertStage(form, "High Altitude", 2);
            }
        }

        [Fact]
        public void DrivingFollowsSpeedAndAir()
        {
            using (Form1 form = Running.Start())
            {
                Running.FastFades(form);
                Running.Find<CheckBox>(form, "SlowBox").Checked = true;
                Running.AssertStage(form, "Open Road", 1);
                // Ticking FastBox clears SlowBox (see the toggle test), so stage 2 follows from
                // speed alone.
                Running.Find<CheckBox>(form, "FastBox").Checked = true;
                Running.AssertStage(form, "Open Road", 2);
                // CarInAirBox stays checked alongside FastBox and is expected to raise the stage
                // to 3.
                Running.Find<CheckBox>(form, "CarInAirBox").Checked = true;
                Running.AssertStage(form, "Open Road", 3);
            }
        }

        [Fact]
        public void BoatingFollowsSpeed()
        {
            using (Form1 form = Running.Start())
            {
                Running.FastFades(form);
                // Boating uses its own checkboxes; slow and fast select stages 1 and 2 of the
                // boating track.
                Running.Find<CheckBox>(form, "BoatSlowBox").Checked = true;
                Running.AssertStage(form, "Harbour Run", 1);
                Running.Find<CheckBox>(form, "BoatFastBox").Checked = true;
                Running.AssertStage(form, "Harbour Run", 2);
            }
        }

        [Fact]
        public void LeavingWantedReplaysTheVacuumSoundFromItsStart()
        {
            using (Form1 form = Running.Start())
            {
                // The output and channel are captured once, so the replay check below sees the
                // same objects the form reuses.
                WaveOut output = Running.Field<WaveOut>(form, "VacuumOut");
                WaveChannel32 vacuum = Running.Field<WaveChannel32>(form, "VacuumCh");
                Running.Wanted(form, 1);
                // While wanted, the vacuum sound is expected to be stopped.
                Assert.Equal(PlaybackState.Stopped, output.PlaybackState);

                Running.Wanted(form, 0);
                Assert.Equal(PlaybackState.Playing, output.PlaybackState);
                // Letting it play past half its length makes a rewind clearly visible: right after
                // the retrigger, the position must be under a quarter.
                Assert.True(Running.PumpUntil(() => vacuum.Position > vacuum.Length / 2));

                Running.Wanted(form, 1);
                Running.Wanted(form, 0);
                Assert.True(vacuum.Position < vacuum.Length / 4, vacuum.Position + " of " + vacuum.Length);
            }
        }

        [Fact]
        public void TrackButtonsStayWithinTheEventsTracksForTheArea()
        {
            using (Form1 form = Running.Start())
            {
                // With no event the buttons take Wanted tracks, as the tick does.
                WaveChannel32 layer = Running.Field<WaveChannel32>(form, "Amb1Ch");
                // Randomize is expected to replace the Amb1Ch object, so NotSame shows that a new
                // track was loaded rather than the old one kept.
                Running.Find<Button>(form, "RandomizeButton").PerformClick();
                Assert.NotSame(layer, Running.Field<WaveChannel32>(form, "Amb1Ch"));
                Assert.Contains(Running.Title(form), Running.CityTracks);

                Running.Wanted(form, 1);
                string first = Running.Title(form);
                // There are two City tracks, so Next and Previous must alternate between the
                // loaded one and the other, in both directions.
                string other = first == Running.CityTracks[0] ? Running.CityTracks[1] : Running.CityTracks[0];
                Button next = Running.Find<Button>(form, "NextButton");
                Button previous = Running.Find<Button>(form, "PreviousButton");

                next.PerformClick();
                Assert.Equal(other, Running.Title(form));
                next.PerformClick();
                Assert.Equal(first, Running.Title(form));
                previous.PerformClick();
                Assert.Equal(other, Running.Title(form));
                previous.PerformClick();
                Assert.Equal(first, Running.Title(form));

                // Ten random picks must all stay inside the City set.
                for (int i = 0; i < 10; i++)
                {
                    Running.Find<Button>(form, "RandomizeButton").PerformClick();
                    Assert.Contains(Running.Title(form), Running.CityTracks);
                }

                // A track still fading out after the event changed is outside the event's tracks.
                Assert.True(Running.PumpUntil(() => Running.Layers(form).Max() > 0.02f));
                Running.Find<TrackBar>(form, "WantedBar").Value = 0;
                Running.Find<CheckBox>(form, "SlowBox").Checked = true;
                Assert.True(Running.PumpUntil(() => Running.Field<Form1.PlayType>(form, "Event") == Form1.PlayType.Driving));
                // Right after the switch to Driving, the City track is still loaded while it
                // fades.
                Assert.Contains(Running.Title(form), Running.CityTracks);
                // Next leaves the fading track and is expected to land on a track of the new
                // Driving event.
                next.PerformClick();
                Assert.Equal("Open Road", Running.Title(form));

                Assert.True(Running.PumpUntil(() => Running.Layers(form).Max() > 0.02f));
                Running.Find<CheckBox>(form, "SlowBox").Checked = false;
                // Going back to Wanted leaves the Driving track playing while it fades out;
                // Previous must then return to a City track.
                Running.Wanted(form, 1);
                Assert.Equal("Open Road", Running.Title(form));
                previous.PerformClick();
                Assert.Contains(Running.Title(form), Running.CityTracks);
            }
        }

        [Fact]
        public void ChoosingAnAreaLoadsATrackOfThatArea()
        {
            using (Form1 form = Running.Start())
            {
                // There is no pump between the selection and the assert, so the area's track is
                // expected to load inside the selection itself.
                Running.Find<ComboBox>(form, "AreaList").SelectedItem = "Airport";
                Assert.Equal("Runway Lights", Running.Title(form));
                Running.Find<ComboBox>(form, "AreaList").SelectedItem = "City";

                Running.Wanted(form, 1);
                // Choosing an area during a Wanted event is expected to load that area's track as
                // well.
                Running.Find<ComboBox>(form, "AreaList").SelectedItem = "Airport";
                Assert.Equal("Runway Lights", Running.Title(form));
            }
        }

        [Fact]
        public void ReloadReadsTheEditedTrackList()
        {
            string original = File.ReadAllText(Running.TrackFile);
            try
            {
                using (Form1 form = Running.Start())
                {
                    // Each display name gains the suffix, so the check passes whichever track is
                    // current.
                    File.WriteAllText(Running.TrackFile, original.Replace("</displayname>", " Edited</displayname>"));
                    // The title is asserted straight after the click, so Reload must reread the
                    // file and refresh the title before it returns.
                    Running.Find<Button>(form, "ReloadButton").PerformClick();
                    Assert.EndsWith(" Edited", Running.Title(form));
                }
            }
            finally
            {
                File.WriteAllText(Running.TrackFile, original);
            }
        }

        [Fact]
        public void AttackDecayAndVolumeShapeTheFades()
        {
            using (Form1 form = Running.Start())
            {
                // Stopping the timer means only the explicit Ambiance_Tick calls below move the
                // volumes.
                Running.Field<Timer>(form, "myTimer").Stop();
                Running.Find<NumericUpDown>(form, "AttackUpDown").Value = 0.05m;
                Running.Find<NumericUpDown>(form, "DecayUpDown").Value = 0.03m;
                Running.Find<TrackBar>(form, "VolumeBar").Value = 100;
                Running.Find<TrackBar>(form, "WantedBar").Value = 2;
                float[] levels = Running.StageLevels(Running.Title(form), 1);

                Running.Invoke(form, "Ambiance_Tick", null, EventArgs.Empty);
                // One tick from silence raises each layer by exactly the attack value, 0.05.
                Assert.True(Running.Near(Running.Layers(form), new[] { 0.05f, 0.05f, 0.05f, 0.05f, 0.05f, 0.05f, 0.05f, 0.05f }, 0.0001f));

                // 40 ticks of 0.05 give 2.0 of travel, more than any level in 0 to 1 needs. The
                // 0.0501 tolerance allows the last step to stop short.
                for (int i = 0; i < 40; i++)
                {
                    Running.Invoke(form, "Ambiance_Tick", null, EventArgs.Empty);
                }
                Assert.True(Running.Near(Running.Layers(form), levels, 0.0501f), string.Join(" ", Running.Layers(form)));

                Running.Find<TrackBar>(form, "VolumeBar").Value = 25;
                for (int i = 0; i < 40; i++)
                {
                    Running.Invoke(form, "Ambiance_Tick", null, EventArgs.Empty);
                }
                // At a master volume of 25 each target is a quarter of the stage level, for
                // example 0.8 becomes 0.2. The 40 ticks at a decay of 0.03 cover the 1.2 of travel
                // downward.
                float[] quarter = Array.ConvertAll(levels, level => level * 0.25f);
                Assert.True(Running.Near(Running.Layers(form), quarter, 0.0501f), string.Join(" ", Running.Layers(form)));

                float[] before = Running.Layers(form);
                Running.Find<TrackBar>(form, "WantedBar").Value = 0;
                Running.Invoke(form, "Ambiance_Tick", null, EventArgs.Empty);
                // Dropping the wanted level makes one tick lower each layer by the decay and floor
                // it at zero, for example 0.2 to 0.17 and 0.01 to 0.
                float[] after = Array.ConvertAll(before, volume => Math.Max(volume - 0.03f, 0.0f));
                Assert.True(Running.Near(Running.Layers(form), after, 0.0001f), string.Join(" ", Running.Layers(form)));
            }
        }

        [Fact]
        public void MovementTogglesClearEachOtherAndStarsSetTheLevel()
        {
            using (Form1 form = Running.Start())
            {
                CheckBox flight = Running.Find<CheckBox>(form, "FlightBox");
                CheckBox slow = Running.Find<CheckBox>(form, "SlowBox");
                CheckBox fast = Running.Find<CheckBox>(form, "FastBox");
                CheckBox air = Running.Find<CheckBox>(form, "CarInAirBox");
                CheckBox boatSlow = Running.Find<CheckBox>(form, "BoatSlowBox");
                CheckBox boatFast = Running.Find<CheckBox>(form, "BoatFastBox");

                // Ticking FastBox clears SlowBox but leaves CarInAirBox checked.
                slow.Checked = true;
                air.Checked = true;
                fast.Checked = true;
                Assert.False(slow.Checked);
                Assert.True(air.Checked);

                // The boat boxes clear the car boxes, and BoatFastBox clears BoatSlowBox.
                boatSlow.Checked = true;
                Assert.False(fast.Checked || air.Checked);
                boatFast.Checked = true;
                Assert.False(boatSlow.Checked);

                // The chain runs on: air clears the boat, flight clears air, and slow driving
                // clears flight.
                air.Checked = true;
                Assert.False(boatFast.Checked);
                flight.Checked = true;
                Assert.False(air.Checked);
                slow.Checked = true;
                Assert.False(flight.Checked);

                // Counting down from 6 makes every click lower the bar, so each assert shows that
                // the clicked star sets the level rather than only raising it.
                for (int star = 6; star >= 1; star--)
                {
                    Running.Invoke(Running.Find<PictureBox>(form, "WantedStar" + star), "OnClick", EventArgs.Empty);
                    Assert.Equal(star, Running.Find<TrackBar>(form, "WantedBar").Value);
                }
            }
        }
    }
}
