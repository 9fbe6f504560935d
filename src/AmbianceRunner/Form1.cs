/*
 * Runs a layered ambient music player from game state that is set by hand on the form. GetTracks
 * reads track definitions from an XML file. LoadSpecificTrack opens up to eight looping mp3 layers
 * from the chosen track's folder, wraps each in a volume channel and mixes them into one output. A
 * 5 ms timer tick copies the form's toggles into state fields, derives an event and a stage from
 * them, and looks up each layer's target volume for that stage in the current track. UpdateVolume
 * ramps each channel toward its target in fixed steps, and once every layer is silent the tick
 * swaps in a track that fits the event and area.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Xml;
using System.IO;
using NAudio.Wave;
using AmbianceRunner.Properties;
using System.Drawing;
using System.Globalization;

namespace AmbianceRunner
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Area a track belongs to. All marks a track that may play in any area, and when passed to
        /// the track lookups it means no area filter. It is also the enum default, so Zone holds
        /// All until the first read.
        /// </summary>
        public enum AreaType
        {
            All,
            City,
            Industrial,
            Airport,
            Correctional,
            HappinessIsland,
            Suburbs,
            Roaming
        }

        /// <summary>
        /// Event a track is for. Fight has no tracks of its own: the tick, the lookups and
        /// GetTrackType all use Wanted tracks for it, with stages 1 to 3. None means no event; it
        /// gives stage 0, which fades every layer out.
        /// </summary>
        public enum PlayType
        {
            None,
            Wanted,
            Flight,
            Fight,
            Driving,
            Boating
        }

        /// <summary>
        /// This is the Forms timer, so Ambiance_Tick runs on the UI thread and can read and write
        /// controls directly.
        /// </summary>
        private Timer myTimer = new Timer();

        /// <summary>
        /// Every track read from the XML file. CurrentTrack and all track lookups index into this
        /// list, and a reload replaces the whole list.
        /// </summary>
        private List<CTrack> AllTracks = new List<CTrack>();

        /// <summary>
        /// One track definition. Vol1 to Vol8 hold per-layer target levels indexed by stage minus
        /// one, six entries each. A stage missing from the XML stays 0, which keeps that layer
        /// silent at that stage.
        /// </summary>
        public class CTrack
        {
            public string DisplayName;
            public string Folder;
            public PlayType PlayScenario;
            public AreaType PlayArea;
            public float[] Vol1;
            public float[] Vol2;
            public float[] Vol3;
            public float[] Vol4;
            public float[] Vol5;
            public float[] Vol6;
            public float[] Vol7;
            public float[] Vol8;
        }

        /// <summary>
        /// Wraps a wave stream so reads wrap back to its start at the end, which lets each layer
        /// play without end. Length, Position and format pass straight through to the wrapped
        /// stream.
        /// </summary>
        public class LoopStream : WaveStream
        {
            WaveStream sourceStream;

            public bool EnableLooping { get; set; }

            public LoopStream(WaveStream sourceStream)
            {
                this.sourceStream = sourceStream;
                this.EnableLooping = true;
            }

            public override WaveFormat WaveFormat
            {
                get { return sourceStream.WaveFormat; }
            }

            public override long Length
            {
                get { return sourceStream.Length; }
            }

            public override long Position
            {
                get { return sourceStream.Position; }
                set { sourceStream.Position = value; }
            }

            /// <summary>
            /// Keeps reading until the buffer is full and rewinds the source each time it runs dry.
            /// Example: count 4096 with 1000 bytes left reads 1000, gets 0, rewinds, then reads the
            /// other 3096 from the start.
            /// </summary>
            public override int Read(byte[] buffer, int offset, int count)
            {
                int totalBytesRead = 0;

                while (totalBytesRead < count)
                {
                    int bytesRead = sourceStream.Read(buffer, offset + totalBytesRead, count - totalBytesRead);
                    if (bytesRead == 0)
                    {
                        // A zero read at position 0 means the source holds no data at all, as with
                        // the empty silence layers. Rewinding would then spin forever, so the loop
                        // ends and returns what it has, which can be 0.
                        if (sourceStream.Position == 0 || !EnableLooping)
                        {
                            // something wrong with the source stream
                            break;
                        }
                        // loop
                        sourceStream.Position = 0;
                    }
                    totalBytesRead += bytesRead;
                }
                return totalBytesRead;
            }

            /// <summary>
            /// Disposes the wrapped stream too, so the layer's mp3 file is closed on a track change.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    sourceStream.Dispose();
                }
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// The current track's eight layer streams, in file order. LoadSpecificTrack replaces all
        /// of them on each track change and fills missing ones with silent streams.
        /// </summary>
        private LoopStream Amb1;
        private LoopStream Amb2;
        private LoopStream Amb3;
        private LoopStream Amb4;
        private LoopStream Amb5;
        private LoopStream Amb6;
        private LoopStream Amb7;
        private LoopStream Amb8;
        /// <summary>
        /// Reader for the one-shot sound played when the event leaves Wanted. It lives for the
        /// whole run and is rewound, not reopened.
        /// </summary>
        private Mp3FileReader VacReader;

        /// <summary>
        /// Single output for the mixed layers. StartTracks initialises it again with each new
        /// mixer, and it is only stopped, not disposed, between tracks.
        /// </summary>
        private WaveOut AmbOut = new WaveOut();
        /// <summary>
        /// Per-layer volume channels. Their Volume is the value the ramp moves and the value the
        /// tick tests for silence.
        /// </summary>
        private WaveChannel32 Amb1Ch;
        private WaveChannel32 Amb2Ch;
        private WaveChannel32 Amb3Ch;
        private WaveChannel32 Amb4Ch;
        private WaveChannel32 Amb5Ch;
        private WaveChannel32 Amb6Ch;
        private WaveChannel32 Amb7Ch;
        private WaveChannel32 Amb8Ch;
        /// <summary>
        /// Sums the eight channels and is rebuilt for every loaded track.
        /// </summary>
        private MixingWaveProvider32 mixer;

        /// <summary>
        /// A separate output for the one-shot sound, so it plays over the mix without touching the
        /// layers.
        /// </summary>
        private WaveOut VacuumOut = new WaveOut();
        private WaveChannel32 VacuumCh;

        /// <summary>
        /// Stage levels taken from the current track. Each tick resets them to 0 before the lookup,
        /// so a layer with no matching stage fades out.
        /// </summary>
        private float Amb1TargetVolume = 0.0f;
        private float Amb2TargetVolume = 0.0f;
        private float Amb3TargetVolume = 0.0f;
        private float Amb4TargetVolume = 0.0f;
        private float Amb5TargetVolume = 0.0f;
        private float Amb6TargetVolume = 0.0f;
        private float Amb7TargetVolume = 0.0f;
        private float Amb8TargetVolume = 0.0f;

        /// <summary>
        /// Volume change per tick when rising (attack) and when falling (decay). At the defaults a
        /// layer goes from 0 to 0.4 in 1000 ticks and back to 0 in 500 ticks. The Settings boxes
        /// overwrite both values.
        /// </summary>
        private float TrackAttack = 0.0004f;
        private float TrackDecay = 0.0008f;
        /// <summary>
        /// Ranges from 0 to 1 and is read from the volume bar every tick. The bar starts at 50, so
        /// this default is replaced by 0.5 on the first tick.
        /// </summary>
        private float MasterVolume = 0.4f;

        /// <summary>
        /// Targets after scaling by the master volume; UpdateVolume ramps the channels toward
        /// these. Example: a stage level of 0.8 at master 0.5 gives 0.4.
        /// </summary>
        private float Amb1TargetReal = 0.0f;
        private float Amb2TargetReal = 0.0f;
        private float Amb3TargetReal = 0.0f;
        private float Amb4TargetReal = 0.0f;
        private float Amb5TargetReal = 0.0f;
        private float Amb6TargetReal = 0.0f;
        private float Amb7TargetReal = 0.0f;
        private float Amb8TargetReal = 0.0f;

        /// <summary>
        /// Event of the previous tick. It is copied from Event at the start of each tick, before
        /// the new event is computed, so this initial value is overwritten before anything reads
        /// it.
        /// </summary>
        private PlayType EventPrevious = PlayType.Wanted;
        /// <summary>
        /// Area read from the area list on each tick and passed to the track lookups.
        /// </summary>
        private AreaType Zone;
        private AreaType ZonePrevious;
        private PlayType Event = PlayType.None;

        /// <summary>
        /// True while the police-spotted toggle is off. It splits the wanted stages into hidden and
        /// seen.
        /// </summary>
        private bool HiddenFromCops = true;

        /// <summary>
        /// DateTime ticks (100 ns each) at the last flight stage change. GetCurrentStage compares
        /// against it to switch between the two flight stages.
        /// </summary>
        private long TimeFlightStageChanged = DateTime.Now.Ticks;

        private string DisplayText = "";
        private string ConsoleText = "";

        /// <summary>
        /// Root of all audio: the application folder plus Ambiance. The XML file, the one-shot
        /// folder and each track's path are all resolved under it.
        /// </summary>
        private static string SoundFolder = AppDomain.CurrentDomain.BaseDirectory + "\\Ambiance\\";
        /// <summary>
        /// Index into AllTracks of the loaded track. It is set only after a track has finished
        /// loading, so the tick always compares against the track that is actually playing.
        /// </summary>
        private static int CurrentTrack = 0;
        /// <summary>
        /// Set once any layer has been audible since the last load. When all layers are silent
        /// again, the tick treats the track as ended and loads another.
        /// </summary>
        private bool TrackHasPlayed = false;

        /// <summary>
        /// State copied from the form's controls on each tick. GetCurrentEvent and GetCurrentStage
        /// read only these copies, never the controls.
        /// </summary>
        private int WantedLevel = 0;
        private bool InFlight = false;
        private bool InPedFight = false;
        private bool SpottedByEnemy = false;
        private bool EnemyIsArmed = false;
        private bool Driving = false;
        private bool DrivingFast = false;
        private bool CarInAir = false;
        private bool Boating = false;
        private bool BoatingFast = false;

        /// <summary>
        /// Stage 1 to 6 picks the entry of each Vol array. Stage 0 means no event and leaves all
        /// targets at 0.
        /// </summary>
        private int Stage = 0;

        public Form1()
        {
            InitializeComponent();
        }

        private System.Random rand = new System.Random();
        /// <summary>
        /// True while layers are being replaced and before the first track loads. The tick skips
        /// all channel access while it is set, since the channels may then be disposed or not yet
        /// created.
        /// </summary>
        private bool Loading = true;
        private void Form1_Load(object sender, EventArgs e)
        {
            // Setting the boxes fires their change handlers. These write the values back into
            // TrackAttack and TrackDecay, rounded to the boxes' four decimals.
            this.AttackUpDown.Value = (decimal)this.TrackAttack;
            this.DecayUpDown.Value = (decimal)this.TrackDecay;

            // Tracks must be loaded before the area list is set below, because the area list's
            // change handler loads a track from this list.
            this.AllTracks = GetTracks(SoundFolder + "AmbianceTracks.xml");

            // The one-shot sound is the first mp3 by name in its folder. If the folder is empty,
            // indexing the array throws.
            VacReader = new Mp3FileReader(Directory.GetFiles(SoundFolder + "vacuum_os_12\\", "*.mp3", SearchOption.TopDirectoryOnly).OrderBy(x => x).ToArray()[0]);
            VacuumCh = new WaveChannel32(VacReader);
            // Half the master volume, the same ratio the tick uses on every pass.
            VacuumCh.Volume = MasterVolume * 0.5f;
            VacuumOut.Init(VacuumCh);

            // Selects the first area, City, so GetAreaFromCoords has an item to read.
            AreaList.SelectedIndex = 0;

            this.ZonePrevious = Zone;
            this.Zone = GetAreaFromCoords();
            // Starts on a Wanted track for the area. While no event holds, stage 0 keeps this
            // track silent.
            LoadRandomTrack(PlayType.Wanted, this.Zone);

            // The timer starts last, after the one-shot channel exists, because the tick uses it
            // outside the Loading guard.
            myTimer.Tick += new EventHandler(Ambiance_Tick);
            myTimer.Interval = 5;
            myTimer.Start();

            // Hook up an event handler to tell us when the app domain is unloading
            AppDomain.CurrentDomain.DomainUnload += new EventHandler(Ambiance_Cleanup);
        }

        /// <summary>
        /// Each pass copies control state into fields, derives the event and stage, sets layer
        /// targets from the current track and ramps the channels. The order matters: EventPrevious
        /// must be saved before GetCurrentEvent overwrites Event, and GetCurrentStage reads both
        /// events and last tick's Stage.
        /// </summary>
        void Ambiance_Tick(Object sender, EventArgs e)
        {
            // get game values
            this.ZonePrevious = this.Zone;
            // Done first so that track reloads later in this pass use the current area.
            this.Zone = GetAreaFromCoords();
            this.WantedLevel = WantedBar.Value;
            HiddenFromCops = !SpottedBox.Checked;
            InFlight = FlightBox.Checked;
            InPedFight = FightBox.Checked;
            SpottedByEnemy = SpottedByEnemyBox.Checked;
            EnemyIsArmed = EnemyArmedBox.Checked;
            // Either speed toggle counts as driving; only the fast one raises the stage.
            Driving = SlowBox.Checked || FastBox.Checked;
            DrivingFast = FastBox.Checked;
            CarInAir = CarInAirBox.Checked;
            Boating = BoatSlowBox.Checked || BoatFastBox.Checked;
            BoatingFast = BoatFastBox.Checked;

            // get event type
            this.EventPrevious = Event;
            // Event comes first because GetCurrentStage switches on it.
            this.Event = GetCurrentEvent();
            this.Stage = GetCurrentStage();

            // The volume bar's 0 to 100 becomes 0 to 1. At 50 the master is 0.5 and the one-shot
            // plays at 0.25.
            this.MasterVolume = VolumeBar.Value * 0.01f;
            VacuumCh.Volume = this.MasterVolume * 0.5f;

            // update ui
            WantedStar1.Image = (WantedBar.Value >= 1) ? Resources.wantedstaron : Resources.wantedstar;
            // As with the first star, each star shows lit when the wanted level reaches it. At
            // level 4, stars 1 to 4 show lit and stars 5 and 6 unlit.
            WantedStar2.Image = (WantedBar.Value >= 2) ? Resources.wantedstaron : Resources.wantedstar;
            WantedStar3.Image = (WantedBar.Value >= 3) ? Resources.wantedstaron : Resources.wantedstar;
            WantedStar4.Image = (WantedBar.Value >= 4) ? Resources.wantedstaron : Resources.wantedstar;
            WantedStar5.Image = (WantedBar.Value >= 5) ? Resources.wantedstaron : Resources.wantedstar;
            WantedStar6.Image = (WantedBar.Value >= 6) ? Resources.wantedstaron : Resources.wantedstar;

            // set initial volume levels
            Amb1TargetVolume = 0.0f;
            // Targets start at 0 on every pass, so only the stage lookup below can raise them. If
            // nothing matches, every layer fades.
            Amb2TargetVolume = 0.0f;
            Amb3TargetVolume = 0.0f;
            Amb4TargetVolume = 0.0f;
            Amb5TargetVolume = 0.0f;
            Amb6TargetVolume = 0.0f;
            Amb7TargetVolume = 0.0f;
            Amb8TargetVolume = 0.0f;

            // Fires only on the pass where the event changes away from Wanted. It rewinds the
            // one-shot first so it plays from its start every time.
            if (this.Event != PlayType.Wanted && this.EventPrevious == PlayType.Wanted)
            {
                VacuumCh.Position = 0;
                VacuumOut.Play();
            }

            // Skipped while a track loads or before any track has loaded, since the channels below
            // may not exist yet.
            if (!Loading)
            {
                // A layer counts as audible above exactly 0. The ramp clamps its last decay step
                // to 0, so a fully faded layer does reach this value.
                if (Amb1Ch.Volume > 0.0f || Amb2Ch.Volume > 0.0f || Amb3Ch.Volume > 0.0f || Amb4Ch.Volume > 0.0f || Amb5Ch.Volume > 0.0f ||
                    Amb6Ch.Volume > 0.0f || Amb7Ch.Volume > 0.0f || Amb8Ch.Volume > 0.0f)
                {
                    // Marks the track as heard, so the next full silence replaces it.
                    this.TrackHasPlayed = true;
                }
                else
                {
                    // if track has played once, try to find a new one
                    if (this.TrackHasPlayed || (this.Event != PlayType.None && this.Event != this.AllTracks[CurrentTrack].PlayScenario))
                        if (this.Event == PlayType.None)
                            LoadRandomTrack(PlayType.Wanted, this.Zone);
                        else
                            LoadRandomTrack((this.Event != PlayType.Fight) ? this.Event : PlayType.Wanted, this.Zone);
                    // Every layer is silent here, either after fading out or while waiting for an
                    // event. A new track loads if the old one has been heard, or if an active
                    // event differs from the playing track's type. Fight is compared as is, so a
                    // fight that starts during silence always loads a fresh Wanted track.
                    // Rewinding on each silent pass makes the next fade-in start every layer from
                    // its beginning.
                    RewindTracks();
                }

                // Stage lookup uses the same Fight-as-Wanted mapping. A track of another type
                // keeps all targets at 0, so it fades out and the silent branch above replaces it.
                if (Stage > 0)
                {
                    // if the current track matches the event type, use its stage levels
                    if (((this.Event != PlayType.Fight) ? this.Event : PlayType.Wanted) == this.AllTracks[CurrentTrack].PlayScenario)
                    {
                        // Example: Wanted, seen, four stars gives stage 5, so entry 4 of each Vol
                        // array sets the layer targets.
                        Amb1TargetVolume = this.AllTracks[CurrentTrack].Vol1[Stage - 1];
                        Amb2TargetVolume = this.AllTracks[CurrentTrack].Vol2[Stage - 1];
                        Amb3TargetVolume = this.AllTracks[CurrentTrack].Vol3[Stage - 1];
                        Amb4TargetVolume = this.AllTracks[CurrentTrack].Vol4[Stage - 1];
                        Amb5TargetVolume = this.AllTracks[CurrentTrack].Vol5[Stage - 1];
                        Amb6TargetVolume = this.AllTracks[CurrentTrack].Vol6[Stage - 1];
                        Amb7TargetVolume = this.AllTracks[CurrentTrack].Vol7[Stage - 1];
                        Amb8TargetVolume = this.AllTracks[CurrentTrack].Vol8[Stage - 1];
                    }
                }

                // Track level times master volume. A level of 1.0 at master 0.4 makes the layer
                // aim for 0.4.
                this.Amb1TargetReal = (Amb1TargetVolume * MasterVolume);
                this.Amb2TargetReal = (Amb2TargetVolume * MasterVolume);
                this.Amb3TargetReal = (Amb3TargetVolume * MasterVolume);
                this.Amb4TargetReal = (Amb4TargetVolume * MasterVolume);
                this.Amb5TargetReal = (Amb5TargetVolume * MasterVolume);
                this.Amb6TargetReal = (Amb6TargetVolume * MasterVolume);
                this.Amb7TargetReal = (Amb7TargetVolume * MasterVolume);
                this.Amb8TargetReal = (Amb8TargetVolume * MasterVolume);

                // One ramp step per pass, so a fade's length depends on the tick rate as well as
                // on attack and decay.
                this.UpdateVolume();

                // Progress follows layer 1 only, in bytes of its decoded stream. Position 0 means
                // rewound, and the bar then shows empty. The status line is refreshed only in this
                // branch, so it changes only while layer 1 is moving.
                if (Amb1.Position > 0 && Amb1.Length > 0)
                {
                    this.TrackProgressBar.Maximum = (int)Amb1.Length;
                    if (Amb1.Position <= Amb1.Length)
                    {
                        // Level 0 reads Civilian, 1 and 2 Criminal, 3 and up Felon. Level 4,
                        // fighting and flying in the city gives "Felon in a fight, flying in the
                        // city".
                        StatusLabel1.Text = (WantedLevel > 0 ? (WantedLevel < 3 ? "Criminal" : "Felon") : "Civilian") + (InPedFight ? " in a fight" : "") + (InFlight ? ", flying" : "") + " in " + GetNameFromArea(this.Zone);
                        this.TrackProgressBar.Value = (int)Amb1.Position;
                    }
                }
                else
                {
                    this.TrackProgressBar.Value = 0;
                }
            }
        }

        /// <summary>
        /// Moves each channel one attack step up or one decay step down toward its real target,
        /// clamped to 0..1. Both checks run in the same call, so a rise that passes the target is
        /// pulled back at once. At target 0.4, volume 0.3998 rises to 0.4002 and then drops to
        /// 0.3994, so the level hovers within a step of the target. A step below zero clamps to
        /// exactly 0.
        /// </summary>
        public void UpdateVolume()
        {
            if (Amb1Ch.Volume != Amb1TargetReal)
            {
                if (Amb1Ch.Volume < Amb1TargetReal)
                {
                    if (Amb1Ch.Volume + TrackAttack > 1.0f)
                    {
                        Amb1Ch.Volume = 1.0f;
                    }
                    else
                    {
                        Amb1Ch.Volume += TrackAttack;
                    }
                }

                // Tested on the value the rise above may have just changed.
                if (Amb1Ch.Volume > Amb1TargetReal)
                {
                    if (Amb1Ch.Volume - TrackDecay < 0.0f)
                    {
                        Amb1Ch.Volume = 0.0f;
                    }
                    else
                    {
                        Amb1Ch.Volume -= TrackDecay;
                    }
                }
            }

            // Layers 2 to 8 repeat layer 1's ramp, each with its own channel and target.
            if (Amb2Ch.Volume != Amb2TargetReal)
            {
                if (Amb2Ch.Volume < Amb2TargetReal)
                {
                    if (Amb2Ch.Volume + TrackAttack > 1.0f)
                    {
                        Amb2Ch.Volume = 1.0f;
                    }
                    else
                    {
                        Amb2Ch.Volume += TrackAttack;
                    }
                }

                if (Amb2Ch.Volume > Amb2TargetReal)
                {
                    if (Amb2Ch.Volume - TrackDecay < 0.0f)
                    {
                        Amb2Ch.Volume = 0.0f;
                    }
                    else
                    {
                        Amb2Ch.Volume -= TrackDecay;
                    }
                }
            }

            if (Amb3Ch.Volume != Amb3TargetReal)
            {
                if (Amb3Ch.Volume < Amb3TargetReal)
                {
                    if (Amb3Ch.Volume + TrackAttack > 1.0f)
                    {
                        Amb3Ch.Volume = 1.0f;
                    }
                    else
                    {
                        Amb3Ch.Volume += TrackAttack;
                    }
                }

                if (Amb3Ch.Volume > Amb3TargetReal)
                {
                    if (Amb3Ch.Volume - TrackDecay < 0.0f)
                    {
                        Amb3Ch.Volume = 0.0f;
                    }
                    else
                    {
                        Amb3Ch.Volume -= TrackDecay;
                    }
                }
            }

            if (Amb4Ch.Volume != Amb4TargetReal)
            {
                if (Amb4Ch.Volume < Amb4TargetReal)
                {
                    if (Amb4Ch.Volume + TrackAttack > 1.0f)
                    {
                        Amb4Ch.Volume = 1.0f;
                    }
                    else
                    {
                        Amb4Ch.Volume += TrackAttack;
                    }
                }

                if (Amb4Ch.Volume > Amb4TargetReal)
                {
                    if (Amb4Ch.Volume - TrackDecay < 0.0f)
                    {
                        Amb4Ch.Volume = 0.0f;
                    }
                    else
                    {
                        Amb4Ch.Volume -= TrackDecay;
                    }
                }
            }

            if (Amb5Ch.Volume != Amb5TargetReal)
            {
                if (Amb5Ch.Volume < Amb5TargetReal)
                {
                    if (Amb5Ch.Volume + TrackAttack > 1.0f)
                    {
                        Amb5Ch.Volume = 1.0f;
                    }
                    else
                    {
                        Amb5Ch.Volume += TrackAttack;
                    }
                }

                if (Amb5Ch.Volume > Amb5TargetReal)
                {
                    if (Amb5Ch.Volume - TrackDecay < 0.0f)
                    {
                        Amb5Ch.Volume = 0.0f;
                    }
                    else
                    {
                        Amb5Ch.Volume -= TrackDecay;
                    }
                }
            }

            if (Amb6Ch.Volume != Amb6TargetReal)
            {
                if (Amb6Ch.Volume < Amb6TargetReal)
                {
                    if (Amb6Ch.Volume + TrackAttack > 1.0f)
                    {
                        Amb6Ch.Volume = 1.0f;
                    }
                    else
                    {
                        Amb6Ch.Volume += TrackAttack;
                    }
                }

                if (Amb6Ch.Volume > Amb6TargetReal)
                {
                    if (Amb6Ch.Volume - TrackDecay < 0.0f)
                    {
                        Amb6Ch.Volume = 0.0f;
                    }
                    else
                    {
                        Amb6Ch.Volume -= TrackDecay;
                    }
                }
            }

            if (Amb7Ch.Volume != Amb7TargetReal)
            {
                if (Amb7Ch.Volume < Amb7TargetReal)
                {
                    if (Amb7Ch.Volume + TrackAttack > 1.0f)
                    {
                        Amb7Ch.Volume = 1.0f;
                    }
                    else
                    {
                        Amb7Ch.Volume += TrackAttack;
                    }
                }

                if (Amb7Ch.Volume > Amb7TargetReal)
                {
                    if (Amb7Ch.Volume - TrackDecay < 0.0f)
                    {
                        Amb7Ch.Volume = 0.0f;
                    }
                    else
                    {
                        Amb7Ch.Volume -= TrackDecay;
                    }
                }
            }

            if (Amb8Ch.Volume != Amb8TargetReal)
            {
                if (Amb8Ch.Volume < Amb8TargetReal)
                {
                    if (Amb8Ch.Volume + TrackAttack > 1.0f)
                    {
                        Amb8Ch.Volume = 1.0f;
                    }
                    else
                    {
                        Amb8Ch.Volume += TrackAttack;
                    }
                }

                if (Amb8Ch.Volume > Amb8TargetReal)
                {
                    if (Amb8Ch.Volume - TrackDecay < 0.0f)
                    {
                        Amb8Ch.Volume = 0.0f;
                    }
                    else
                    {
                        Amb8Ch.Volume -= TrackDecay;
                    }
                }
            }
        }

        /// <summary>
        /// Binds the output to the mixer just built by LoadSpecificTrack and starts it with every
        /// channel at 0, so the new track fades in under the ramp.
        /// </summary>
        public void StartTracks()
        {
            AmbOut.Init(mixer);
            Amb1Ch.Volume = 0.0f;
            Amb2Ch.Volume = 0.0f;
            Amb3Ch.Volume = 0.0f;
            Amb4Ch.Volume = 0.0f;
            Amb5Ch.Volume = 0.0f;
            Amb6Ch.Volume = 0.0f;
            Amb7Ch.Volume = 0.0f;
            Amb8Ch.Volume = 0.0f;
            AmbOut.Play();
        }

        /// <summary>
        /// Stops the shared output before its inputs are disposed; the output object itself is kept
        /// for the next Init.
        /// </summary>
        public void StopTracks()
        {
            if (AmbOut != null)
            {
                AmbOut.Stop();
            }
        }

        /// <summary>
        /// Disposes each layer stream and its channel if they are set; LoopStream's Dispose also
        /// closes the mp3 file. The fields keep their old references until the next load overwrites
        /// them, so Loading must keep the tick away meanwhile.
        /// </summary>
        public void DisposeTracks()
        {
            if (Amb1 != null) { Amb1.Dispose(); }
            if (Amb1Ch != null) { Amb1Ch.Dispose(); }
            if (Amb2 != null) { Amb2.Dispose(); }
            if (Amb2Ch != null) { Amb2Ch.Dispose(); }
            if (Amb3 != null) { Amb3.Dispose(); }
            if (Amb3Ch != null) { Amb3Ch.Dispose(); }
            if (Amb4 != null) { Amb4.Dispose(); }
            if (Amb4Ch != null) { Amb4Ch.Dispose(); }
            if (Amb5 != null) { Amb5.Dispose(); }
            if (Amb5Ch != null) { Amb5Ch.Dispose(); }
            if (Amb6 != null) { Amb6.Dispose(); }
            if (Amb6Ch != null) { Amb6Ch.Dispose(); }
            if (Amb7 != null) { Amb7.Dispose(); }
            if (Amb7Ch != null) { Amb7Ch.Dispose(); }
            if (Amb8 != null) { Amb8.Dispose(); }
            if (Amb8Ch != null) { Amb8Ch.Dispose(); }
        }

        /// <summary>
        /// Releases the audio objects when the app domain unloads: layer streams and the one-shot
        /// reader first, then both outputs, then the channels.
        /// </summary>
        void Ambiance_Cleanup(Object sender, EventArgs e)
        {
            Amb1.Dispose();
            Amb2.Dispose();
            Amb3.Dispose();
            Amb4.Dispose();
            Amb5.Dispose();
            Amb6.Dispose();
            Amb7.Dispose();
            Amb8.Dispose();
            VacReader.Dispose();
            AmbOut.Dispose();
            VacuumOut.Dispose();
            Amb1Ch.Dispose();
            Amb2Ch.Dispose();
            Amb3Ch.Dispose();
            Amb4Ch.Dispose();
            Amb5Ch.Dispose();
            Amb6Ch.Dispose();
            Amb7Ch.Dispose();
            Amb8Ch.Dispose();
            VacuumCh.Dispose();
        }

        /// <summary>
        /// Sets both the layer stream and its channel back to position 0 for all eight layers, so
        /// they restart together in step.
        /// </summary>
        public void RewindTracks()
        {
            Amb1.Position = 0;
            Amb1Ch.Position = 0;
            Amb2.Position = 0;
            Amb2Ch.Position = 0;
            Amb3.Position = 0;
            Amb3Ch.Position = 0;
            Amb4.Position = 0;
            Amb4Ch.Position = 0;
            Amb5.Position = 0;
            Amb5Ch.Position = 0;
            Amb6.Position = 0;
            Amb6Ch.Position = 0;
            Amb7.Position = 0;
            Amb7Ch.Position = 0;
            Amb8.Position = 0;
            Amb8Ch.Position = 0;
        }

        /// <summary>
        /// Reads the area from the area list's selected text. Example: "Airport" gives Airport,
        /// while "Suburbs" has no case and, like no selection at all, falls to the Suburbs default.
        /// </summary>
        public AreaType GetAreaFromCoords()
        {
            AreaType type = AreaType.Suburbs;

            if(this.AreaList.SelectedItem != null)
            {
                switch(this.AreaList.SelectedItem.ToString())
                {
                    case "City":
                        type = AreaType.City;
                        break;
                    case "Industrial":
                        type = AreaType.Industrial;
                        break;
                    case "Airport":
                        type = AreaType.Airport;
                        break;
                    case "Happiness Island":
                        type = AreaType.HappinessIsland;
                        break;
                    case "Correctional Facility":
                        type = AreaType.Correctional;
                        break;
                    case "Liberty City (Roaming)":
                        type = AreaType.Roaming;
                        break;
                    default:
                        break;
                }
            }

            return type;
        }

        /// <summary>
        /// Maps a play type string from the XML to an area. Area words give their area, and any
        /// other type gives All, so Driving, Boating, Flight and Combat tracks play in every area.
        /// </summary>
        public static AreaType GetAreaTypeFromString(string str)
        {
            AreaType type = AreaType.All;
            switch (str)
            {
                case "City":
                    type = AreaType.City;
                    break;
                case "Suburbs":
                    type = AreaType.Suburbs;
                    break;
                case "Industrial":
                    type = AreaType.Industrial;
                    break;
                case "Airport":
                    type = AreaType.Airport;
                    break;
                case "Happiness":
                    type = AreaType.HappinessIsland;
                    break;
                case "Correctional":
                    type = AreaType.Correctional;
                    break;
                case "Roaming":
                    type = AreaType.Roaming;
                    break;
                default:
                    break;
            }

            return type;
        }

        /// <summary>
        /// Maps the same string to an event. Every area word means a Wanted track for that area,
        /// Combat means Fight, and unknown strings give None.
        /// </summary>
        public static PlayType GetPlayTypeFromString(string str)
        {
            PlayType type = PlayType.None;
            switch (str)
            {
                case "City":
                case "Industrial":
                case "Airport":
                case "Correctional":
                case "Happiness":
                case "Suburbs":
                case "Roaming":
                    type = PlayType.Wanted;
                    break;
                case "Driving":
                    type = PlayType.Driving;
                    break;
                case "Boating":
                    type = PlayType.Boating;
                    break;
                case "Flight":
                    type = PlayType.Flight;
                    break;
                case "Combat":
                    type = PlayType.Fight;
                    break;
                default:
                    break;
            }

            return type;
        }

        /// <summary>
        /// Phrase used in the status line; Suburbs and All fall to the default.
        /// </summary>
        public string GetNameFromArea(AreaType type)
        {
            string name = "the suburbs";
            switch (type)
            {
                case AreaType.City:
                    name = "the city";
                    break;
                case AreaType.Industrial:
                    name = "an industrial park";
                    break;
                case AreaType.Airport:
                    name = "the airport";
                    break;
                case AreaType.HappinessIsland:
                    name = "Happiness Island";
                    break;
                case AreaType.Correctional:
                    name = "a correctial facility";
                    break;
                case AreaType.Roaming:
                    name = "Liberty City";
                    break;
            }
            return name;
        }

        /// <summary>
        /// Checks in priority order, wanted from one star, then driving, boating, flight and
        /// fight, and only picks an event for which some track exists in any area, else None.
        /// </summary>
        public PlayType GetCurrentEvent()
        {
            PlayType type = PlayType.None;

            // only pick an event if tracks of its type exist in any zone
            if (WantedLevel > 0 && DoesTrackOfTypeExist(PlayType.Wanted, AreaType.All))
            {
                type = PlayType.Wanted;
            }
            else if (Driving && DoesTrackOfTypeExist(PlayType.Driving, AreaType.All))
            {
                type = PlayType.Driving;
            }
            else if (Boating && DoesTrackOfTypeExist(PlayType.Boating, AreaType.All))
            {
                type = PlayType.Boating;
            }
            else if (InFlight && DoesTrackOfTypeExist(PlayType.Flight, AreaType.All))
            {
                type = PlayType.Flight;
            }
            else if (InPedFight && DoesTrackOfTypeExist(PlayType.Wanted, AreaType.All))
            {
                // The fight check above asks for Wanted tracks because fights play those.
                type = PlayType.Fight;
            }

            return type;
        }

        /// <summary>
        /// Turns the event and its state fields into a stage that indexes the Vol arrays, or 0 when
        /// no event is active. Wanted uses all six stages: hidden gives 1 below three stars and 3
        /// otherwise, while seen gives 2 below three stars, 4 at three, 5 at four, and 6 at five or
        /// six.
        /// </summary>
        public int GetCurrentStage()
        {
            int stage = 0;
            if (Event == PlayType.Wanted)
            {
                if (HiddenFromCops)
                {
                    if (WantedLevel < 3)
                    {
                        stage = 1;
                    }
                    else
                    {
                        stage = 3;
                    }
                }
                else
                {
                    if (WantedLevel < 3)
                    {
                        stage = 2;
                    }
                    else if (WantedLevel < 4)
                    {
                        stage = 4;
                    }
                    else if (WantedLevel < 5)
                    {
                        stage = 5;
                    }
                    else
                    {
                        stage = 6;
                    }

                }
            }
            if (Event == PlayType.Driving)
            {
                // Being airborne wins over speed. It only counts while a speed toggle holds the
                // Driving event.
                if (CarInAir)
                {
                    stage = 3;
                }
                else if (DrivingFast)
                {
                    stage = 2;
                }
                else
                {
                    stage = 1;
                }
            }
            if (Event == PlayType.Boating)
            {
                if (BoatingFast)
                {
                    stage = 2;
                }
                else
                {
                    stage = 1;
                }
            }
            if (Event == PlayType.Flight)
            {
                // EventPrevious holds last tick's event here, so any other event means flight just
                // began and the timer restarts at stage 1.
                if (EventPrevious != PlayType.Flight)
                {
                    stage = 1;
                    TimeFlightStageChanged = DateTime.Now.Ticks;
                }
                else
                {
                    // Stage still holds last tick's stage here. Flight alternates between stage 1
                    // for 60 seconds (600,000,000 ticks) and stage 2 for 120 seconds, and each
                    // switch restarts the clock.
                    if (Stage == 1)
                    {
                        if (TimeFlightStageChanged + 600000000 < DateTime.Now.Ticks)
                        {
                            stage = 2;
                            TimeFlightStageChanged = DateTime.Now.Ticks;
                        }
                        else
                        {
                            stage = 1;
                        }
                    }

                    if (Stage == 2)
                    {
                        if (TimeFlightStageChanged + 1200000000 < DateTime.Now.Ticks)
                        {
                            stage = 1;
                            TimeFlightStageChanged = DateTime.Now.Ticks;
                        }
                        else
                        {
                            stage = 2;
                        }
                    }
                }
            }
            if (Event == PlayType.Fight)
            {
                // Unseen gives stage 1, seen by an unarmed enemy stage 2, seen by an armed enemy
                // stage 3.
                if (!SpottedByEnemy)
                {
                    stage = 1;
                }
                else if (!EnemyIsArmed)
                {
                    stage = 2;
                }
                else
                {
                    stage = 3;
                }
            }

            return stage;
        }

        /// <summary>
        /// Replaces the playing layers with the given track's files. Loading is raised first so the
        /// tick stays off the channels while they are stopped, disposed and rebuilt. CurrentTrack
        /// changes only once the new layers exist.
        /// </summary>
        public void LoadSpecificTrack(int track)
        {
            if (AllTracks.ElementAt(track) == null)
            {
                return;
            }

            this.Loading = true;

            this.StopTracks();
            this.DisposeTracks();

            this.StatusLabel1.Text = "Searching for audio files...";
            // Files sorted by name decide the layers: the first file becomes layer 1, the second
            // layer 2, and so on. Only the first eight are used.
            List<string> AllFiles = Directory.GetFiles(AllTracks.ElementAt(track).Folder, "*.mp3", SearchOption.TopDirectoryOnly).OrderBy(x => x).ToList();

            int count = 1;

            // The folder ends in a separator, so GetDirectoryName returns the folder itself and
            // GetFileName its last part. A folder ending in X\ shows X.
            this.StatusLabel1.Text = "Loading " + Path.GetFileName(Path.GetDirectoryName(AllTracks.ElementAt(track).Folder)) + "...";

            foreach (String file in AllFiles)
            {
                switch(count)
                {
                    case 1:
                        this.StatusLabel1.Text = "Loading Amb1 (" + file + ")...";
                        Amb1 = new LoopStream(new Mp3FileReader(file));
                        Amb1Ch = new WaveChannel32(Amb1);
                        break;
                    case 2:
                        this.StatusLabel1.Text = "Loading Amb2 (" + file + ")...";
                        Amb2 = new LoopStream(new Mp3FileReader(file));
                        Amb2Ch = new WaveChannel32(Amb2);
                        break;
                    case 3:
                        this.StatusLabel1.Text = "Loading Amb3 (" + file + ")...";
                        Amb3 = new LoopStream(new Mp3FileReader(file));
                        Amb3Ch = new WaveChannel32(Amb3);
                        break;
                    case 4:
                        this.StatusLabel1.Text = "Loading Amb4 (" + file + ")...";
                        Amb4 = new LoopStream(new Mp3FileReader(file));
                        Amb4Ch = new WaveChannel32(Amb4);
                        break;
                    case 5:
                        this.StatusLabel1.Text = "Loading Amb5 (" + file + ")...";
                        Amb5 = new LoopStream(new Mp3FileReader(file));
                        Amb5Ch = new WaveChannel32(Amb5);
                        break;
                    case 6:
                        this.StatusLabel1.Text = "Loading Amb6 (" + file + ")...";
                        Amb6 = new LoopStream(new Mp3FileReader(file));
                        Amb6Ch = new WaveChannel32(Amb6);
                        break;
                    case 7:
                        this.StatusLabel1.Text = "Loading Amb7 (" + file + ")...";
                        Amb7 = new LoopStream(new Mp3FileReader(file));
                        Amb7Ch = new WaveChannel32(Amb7);
                        break;
                    case 8:
                        this.StatusLabel1.Text = "Loading Amb8 (" + file + ")...";
                        Amb8 = new LoopStream(new Mp3FileReader(file));
                        Amb8Ch = new WaveChannel32(Amb8);
                        break;
                    default:
                        break;
                }

                // count names the next layer to fill. After three files it is 4, so the padding
                // loop below fills layers 4 to 8.
                count++;

                if (count > 8)
                {
                    break;
                }
            }

            // Layers with no file of their own are left silent, in the first layer's format, so
            // the mixer and the tick still find all eight channels.
            for (; count <= 8; count++)
            {
                LoopStream silence = new LoopStream(new RawSourceWaveStream(new MemoryStream(), Amb1.WaveFormat));
                switch (count)
                {
                    case 2:
                        Amb2 = silence;
                        Amb2Ch = new WaveChannel32(Amb2);
                        break;
                    case 3:
                        Amb3 = silence;
                        Amb3Ch = new WaveChannel32(Amb3);
                        break;
                    case 4:
                        Amb4 = silence;
                        Amb4Ch = new WaveChannel32(Amb4);
                        break;
                    case 5:
                        Amb5 = silence;
                        Amb5Ch = new WaveChannel32(Amb5);
                        break;
                    case 6:
                        Amb6 = silence;
                        Amb6Ch = new WaveChannel32(Amb6);
                        break;
                    case 7:
                        Amb7 = silence;
                        Amb7Ch = new WaveChannel32(Amb7);
                        break;
                    case 8:
                        Amb8 = silence;
                        Amb8Ch = new WaveChannel32(Amb8);
                        break;
                    default:
                        break;
                }
            }

            // Every layer starts muted, and the tick's ramp raises them from here.
            Amb1Ch.Volume = 0.0f;
            Amb2Ch.Volume = 0.0f;
            Amb3Ch.Volume = 0.0f;
            Amb4Ch.Volume = 0.0f;
            Amb5Ch.Volume = 0.0f;
            Amb6Ch.Volume = 0.0f;
            Amb7Ch.Volume = 0.0f;
            Amb8Ch.Volume = 0.0f;
            // Built only after all eight channels are set, so every slot has an input.
            mixer = new MixingWaveProvider32(new IWaveProvider[] { Amb1Ch, Amb2Ch, Amb3Ch, Amb4Ch, Amb5Ch, Amb6Ch, Amb7Ch, Amb8Ch });

            this.StatusLabel1.Text = "Finished loading audio files. (" + Path.GetFileName(Path.GetDirectoryName(AllTracks.ElementAt(track).Folder)) + ")";
            this.TrackTitleLabel.Text = AllTracks.ElementAt(track).DisplayName;

            // Set only now, after the layers exist, so the tick's lookups match what is playing.
            CurrentTrack = track;
            StartTracks();
            // The new track has not been heard yet, so the tick waits for an event instead of
            // replacing it at once.
            TrackHasPlayed = false;
            this.Loading = false;
        }

        /// <summary>
        /// Picks uniformly among tracks of the given type and loads the pick. Unless area is All,
        /// the choice is limited to that area's tracks plus those marked All. The pick can be the
        /// track already playing, which then reloads from its start. With no match it returns and
        /// the current track keeps playing.
        /// </summary>
        public void LoadRandomTrack(PlayType type, AreaType area)
        {
            int track = -1;
            if (area == AreaType.All)
            {
                var items = AllTracks.FindAll(item => item.PlayScenario == type).ToArray();
                if (items == null) { return; }
                if (items.Count() < 1) { return; }
                track = rand.Next(items.Count());
                // Maps the position in the filtered array back to an AllTracks index. CTrack
                // compares by reference, so this finds that exact entry.
                track = AllTracks.IndexOf(items[track]);
            }
            else
            {
                var items = AllTracks.FindAll(item => item.PlayScenario == type && (item.PlayArea == area || item.PlayArea == AreaType.All)).ToArray();
                if (items == null) { return; }
                if (items.Count() < 1) { return; }
                track = rand.Next(items.Count());
                track = AllTracks.IndexOf(items[track]);
            }

            if (track < 0) { return; }
            LoadSpecificTrack(track);
        }

        /// <summary>
        /// Uses the same filter as LoadRandomTrack but only reports whether it matches anything.
        /// </summary>
        public bool DoesTrackOfTypeExist(PlayType type, AreaType area)
        {
            if (area == AreaType.All)
            {
                var items = AllTracks.FindAll(item => item.PlayScenario == type).ToArray();
                if (items == null) { return false; }
                if (items.Count() < 1) { return false; }
            }
            else
            {
                var items = AllTracks.FindAll(item => item.PlayScenario == type && (item.PlayArea == area || item.PlayArea == AreaType.All)).ToArray();
                if (items == null) { return false; }
                if (items.Count() < 1) { return false; }
            }

            return true;
        }

        /// <summary>
        /// Steps to the track after the current one within the filtered list, wrapping to the
        /// first. With three matches and the current at index 2, the next is index 0; a current
        /// track outside the list (not found, -1) gives index 0 too.
        /// </summary>
        public void LoadNextTrack(PlayType type, AreaType area)
        {
            int track = -1;
            if (area == AreaType.All)
            {
                var items = AllTracks.FindAll(item => item.PlayScenario == type).ToArray();
                if (items == null) { return; }
                if (items.Count() < 1) { return; }

                track = (Array.IndexOf(items, AllTracks[CurrentTrack]) + 1);
                if (track > items.Count() - 1)
                {
                    track = 0;
                }
                // Maps the filtered position back to an AllTracks index, by reference as in
                // LoadRandomTrack.
                track = AllTracks.IndexOf(items[track]);
            }
            else
            {
                var items = AllTracks.FindAll(item => item.PlayScenario == type && (item.PlayArea == area || item.PlayArea == AreaType.All)).ToArray();
                if (items == null) { return; }
                if (items.Count() < 1) { return; }

                track = (Array.IndexOf(items, AllTracks[CurrentTrack]) + 1);
                if (track > items.Count() - 1)
                {
                    track = 0;
                }
                track = AllTracks.IndexOf(items[track]);
            }

            if (track < 0) { return; }
            LoadSpecificTrack(track);
        }

        /// <summary>
        /// Steps to the track before the current one within the filtered list, wrapping to the
        /// last. With three matches and the current at index 0, the previous is index 2; a current
        /// track outside the list (not found, -1) gives the last too.
        /// </summary>
        public void LoadPrevTrack(PlayType type, AreaType area)
        {
            int track = -1;
            if (area == AreaType.All)
            {
                var items = AllTracks.FindAll(item => item.PlayScenario == type).ToArray();
                if (items == null) { return; }
                if (items.Count() < 1) { return; }

                track = (Array.IndexOf(items, AllTracks[CurrentTrack]) - 1);
                if (track < 0)
                {
                    track = items.Count() - 1;
                }
                // Same mapping back to an AllTracks index as in LoadNextTrack.
                track = AllTracks.IndexOf(items[track]);
            }
            else
            {
                var items = AllTracks.FindAll(item => item.PlayScenario == type && (item.PlayArea == area || item.PlayArea == AreaType.All)).ToArray();
                if (items == null) { return; }
                if (items.Count() < 1) { return; }

                track = (Array.IndexOf(items, AllTracks[CurrentTrack]) - 1);
                if (track < 0)
                {
                    track = items.Count() - 1;
                }
                track = AllTracks.IndexOf(items[track]);
            }

            if (track < 0) { return; }
            LoadSpecificTrack(track);
        }

        /// <summary>
        /// Reads the /trackinfo/track elements. Each track's play element gives the type string,
        /// from which both area and event derive. Its stage children give a level (1 to 6) and vol1
        /// to vol8, parsed with the invariant culture so 0.5 reads the same in any locale. A track
        /// with no play element is dropped, and displayname and path come from the track's own
        /// child elements.
        /// </summary>
        public static List<CTrack> GetTracks(String filename)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, DTDs and external entities referenced in the file are not fetched.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(filename);

            List<CTrack> AmbianceTracks = new List<CTrack>();

            XmlNodeList nodes = xmlDoc.DocumentElement.SelectNodes("/trackinfo/track");

            // temp
            string playType = "";
            int stageLevel = 0;
            float[] tempVol1 = new float[6];
            float[] tempVol2 = new float[6];
            float[] tempVol3 = new float[6];
            float[] tempVol4 = new float[6];
            float[] tempVol5 = new float[6];
            float[] tempVol6 = new float[6];
            float[] tempVol7 = new float[6];
            float[] tempVol8 = new float[6];

            foreach (XmlNode node in nodes)
            {
                playType = "";
                stageLevel = 0;
                // Fresh arrays for each track; reusing them would leave every track sharing the
                // last track's levels.
                tempVol1 = new float[6];
                tempVol2 = new float[6];
                tempVol3 = new float[6];
                tempVol4 = new float[6];
                tempVol5 = new float[6];
                tempVol6 = new float[6];
                tempVol7 = new float[6];
                tempVol8 = new float[6];

                foreach (XmlNode subNode1 in node.ChildNodes)
                {
                    if(subNode1.Name == "play")
                    {
                        // If there are several play elements, the last type wins while all their
                        // stages fill the same arrays.
                        playType = subNode1.Attributes["type"].Value;

                        foreach (XmlNode subNode2 in subNode1.ChildNodes)
                        {
                            if(subNode2.Name == "stage")
                            {
                                // Level indexes the arrays directly, so level 1 fills entry 0, and
                                // a level outside 1 to 6 throws.
                                stageLevel = Convert.ToInt32(subNode2.Attributes["level"].Value);
                                tempVol1[stageLevel - 1] = Convert.ToSingle(subNode2.Attributes["vol1"].Value, CultureInfo.InvariantCulture);
                                tempVol2[stageLevel - 1] = Convert.ToSingle(subNode2.Attributes["vol2"].Value, CultureInfo.InvariantCulture);
                                tempVol3[stageLevel - 1] = Convert.ToSingle(subNode2.Attributes["vol3"].Value, CultureInfo.InvariantCulture);
                                tempVol4[stageLevel - 1] = Convert.ToSingle(subNode2.Attributes["vol4"].Value, CultureInfo.InvariantCulture);
                                tempVol5[stageLevel - 1] = Convert.ToSingle(subNode2.Attributes["vol5"].Value, CultureInfo.InvariantCulture);
                                tempVol6[stageLevel - 1] = Convert.ToSingle(subNode2.Attributes["vol6"].Value, CultureInfo.InvariantCulture);
                                tempVol7[stageLevel - 1] = Convert.ToSingle(subNode2.Attributes["vol7"].Value, CultureInfo.InvariantCulture);
                                tempVol8[stageLevel - 1] = Convert.ToSingle(subNode2.Attributes["vol8"].Value, CultureInfo.InvariantCulture);
                            }
                        }
                    }
                }

                if (playType != "")
                {
                    CTrack new_track = new CTrack();
                    new_track.DisplayName = node.SelectSingleNode("displayname").InnerText;
                    // The path is taken relative to SoundFolder and gets a trailing separator,
                    // which LoadSpecificTrack relies on for its status text.
                    new_track.Folder = SoundFolder + node.SelectSingleNode("path").InnerText + "\\";
                    // City gives area City and event Wanted; Driving gives area All and event
                    // Driving.
                    new_track.PlayArea = GetAreaTypeFromString(playType);
                    new_track.PlayScenario = GetPlayTypeFromString(playType);
                    new_track.Vol1 = tempVol1;
                    new_track.Vol2 = tempVol2;
                    new_track.Vol3 = tempVol3;
                    new_track.Vol4 = tempVol4;
                    new_track.Vol5 = tempVol5;
                    new_track.Vol6 = tempVol6;
                    new_track.Vol7 = tempVol7;
                    new_track.Vol8 = tempVol8;
                    AmbianceTracks.Add(new_track);
                }
            }

            return AmbianceTracks;
        }

        private void OnProcessExit(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The type of track the tick loads for the current event: no event and a fight both take
        /// Wanted tracks. The track buttons and the area list choose among the same tracks.
        /// </summary>
        private PlayType GetTrackType()
        {
            return (this.Event != PlayType.None && this.Event != PlayType.Fight) ? this.Event : PlayType.Wanted;
        }

        /// <summary>
        /// The three track buttons choose among tracks of the current track type in the current
        /// area.
        /// </summary>
        private void RandomizeButton_Click(object sender, EventArgs e)
        {
            LoadRandomTrack(GetTrackType(), this.Zone);
        }

        private void PreviousButton_Click(object sender, EventArgs e)
        {
            LoadPrevTrack(GetTrackType(), this.Zone);
        }

        private void NextButton_Click(object sender, EventArgs e)
        {
            LoadNextTrack(GetTrackType(), this.Zone);
        }

        /// <summary>
        /// Star clicks only move the wanted bar, and the tick redraws the stars from it. No star
        /// sets level 0; that takes the bar itself.
        /// </summary>
        private void WantedStar6_Click(object sender, EventArgs e)
        {
            this.WantedBar.Value = 6;
        }

        private void WantedStar5_Click(object sender, EventArgs e)
        {
            this.WantedBar.Value = 5;
        }

        private void WantedStar4_Click(object sender, EventArgs e)
        {
            this.WantedBar.Value = 4;
        }

        private void WantedStar3_Click(object sender, EventArgs e)
        {
            this.WantedBar.Value = 3;
        }

        private void WantedStar2_Click(object sender, EventArgs e)
        {
            this.WantedBar.Value = 2;
        }

        private void WantedStar1_Click(object sender, EventArgs e)
        {
            this.WantedBar.Value = 1;
        }

        /// <summary>
        /// These toggle handlers keep modes exclusive: checking one box clears the ones it
        /// conflicts with. Clearing a box fires that box's handler, but each handler acts only when
        /// its box becomes checked, so nothing cascades. Flight clears every driving and boating
        /// box, car in air included.
        /// </summary>
        private void FlightBox_CheckedChanged(object sender, EventArgs e)
        {
            if (FlightBox.Checked)
            {
                this.SlowBox.Checked = false;
                this.FastBox.Checked = false;

                this.BoatSlowBox.Checked = false;
                this.BoatFastBox.Checked = false;

                this.CarInAirBox.Checked = false;
            }
        }

        /// <summary>
        /// Slow driving clears flight, fast and both boat boxes but leaves car in air, which only
        /// matters together with a speed toggle.
        /// </summary>
        private void SlowBox_CheckedChanged(object sender, EventArgs e)
        {
            if (SlowBox.Checked)
            {
                this.FlightBox.Checked = false;
                this.FastBox.Checked = false;

                this.BoatSlowBox.Checked = false;
                this.BoatFastBox.Checked = false;
            }
        }

        private void FastBox_CheckedChanged(object sender, EventArgs e)
        {
            if (FastBox.Checked)
            {
                this.FlightBox.Checked = false;
                this.SlowBox.Checked = false;

                this.BoatSlowBox.Checked = false;
                this.BoatFastBox.Checked = false;
            }
        }

        /// <summary>
        /// Car in air clears flight and boating but not the speed boxes it combines with.
        /// </summary>
        private void CarInAirBox_CheckedChanged(object sender, EventArgs e)
        {
            if (CarInAirBox.Checked)
            {
                this.FlightBox.Checked = false;

                this.BoatSlowBox.Checked = false;
                this.BoatFastBox.Checked = false;
            }
        }

        /// <summary>
        /// The boat speed boxes clear driving, car in air and each other, but not flight; checking
        /// flight clears them instead.
        /// </summary>
        private void BoatSlowBox_CheckedChanged(object sender, EventArgs e)
        {
            if (BoatSlowBox.Checked)
            {
                this.SlowBox.Checked = false;
                this.FastBox.Checked = false;

                this.BoatFastBox.Checked = false;

                this.CarInAirBox.Checked = false;
            }
        }

        private void BoatFastBox_CheckedChanged(object sender, EventArgs e)
        {
            if (BoatFastBox.Checked)
            {
                this.SlowBox.Checked = false;
                this.FastBox.Checked = false;

                this.BoatSlowBox.Checked = false;

                this.CarInAirBox.Checked = false;
            }
        }

        /// <summary>
        /// Rereads the XML and loads a Wanted track for the zone. If another event is active, the
        /// tick replaces this track straight away, since a new track starts silent.
        /// </summary>
        private void ReloadButton_Click(object sender, EventArgs e)
        {
            this.AllTracks = GetTracks(SoundFolder + "AmbianceTracks.xml");
            LoadRandomTrack(PlayType.Wanted, this.Zone);
        }

        /// <summary>
        /// The new step size applies from the next ramp step; the box moves in steps of four
        /// decimals.
        /// </summary>
        private void AttackUpDown_ValueChanged(object sender, EventArgs e)
        {
            this.TrackAttack = (float)this.AttackUpDown.Value;
        }

        private void DecayUpDown_ValueChanged(object sender, EventArgs e)
        {
            this.TrackDecay = (float)this.DecayUpDown.Value;
        }

        /// <summary>
        /// Loads a new track as soon as the area changes, of the type the tick would load.
        /// </summary>
        private void AreaList_SelectedValueChanged(object sender, EventArgs e)
        {
            LoadRandomTrack(GetTrackType(), GetAreaFromCoords());
        }
    }
}
