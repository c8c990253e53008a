/*
 * Tests Globals.ReadPreferences and WritePreferences against the real settings.ini in
 * Globals.dataDir. They check the defaults written when no file exists and a round trip through
 * the file. They also check how a hand-written file is merged. Every test shares the file and the
 * static fields, so each one deletes, overwrites or writes the file before it reads.
 */
using System.IO;
using System.Linq;
using dummyReader;
using Xunit;

namespace Tests {
    /// <summary>
    /// The settings are static, so every test sits in this one class and xunit runs them in turn.
    /// </summary>
    public class GlobalsTests {
        private static readonly string settingsINI = Globals.dataDir + @"\settings.ini";

        [Fact]
        public void ReadPreferencesCreatesTheFileWithTheDefaults() {
            // File.Delete does not throw when the file is absent, so this test starts with no file
            // in either case.
            File.Delete( settingsINI );

            Globals.ReadPreferences();

            string[] lines = File.ReadAllLines( settingsINI );
            Assert.Contains( "[MySQL]", lines );
            Assert.Contains( "Server=localhost", lines );
            Assert.Contains( "Port=3306", lines );
            Assert.Contains( "URL=localhost/chameleon", lines );
            Assert.Contains( "League Code=00", lines );
        }

        [Fact]
        public void WritePreferencesThenReadPreferencesRoundTrips() {
            Globals.hometeam = "Celtics";
            Globals.clockInterval = 5;
            Globals.enabled = false;
            Globals.apikey = "key-123";
            Globals.WritePreferences();

            // Every field is changed after the write, so the asserts pass only if the read brings
            // the saved values back.
            Globals.hometeam = "Lakers";
            Globals.clockInterval = 9;
            Globals.enabled = true;
            Globals.apikey = string.Empty;
            Globals.ReadPreferences();

            Assert.Equal( "Celtics", Globals.hometeam );
            Assert.Equal( 5, Globals.clockInterval );
            Assert.False( Globals.enabled );
            Assert.Equal( "key-123", Globals.apikey );
        }

        [Fact]
        public void AHandWrittenFileKeepsCurrentValuesAndItsOtherLines() {
            // "often" is not an integer, and there is no Home Team line, so both fields should
            // keep the values set next, while Season is read.
            File.WriteAllLines( settingsINI, new[] { "[Datafeed]", "Read Interval=often", "Season=NBA 2019-20 REGULAR", "[Notes]", "Owner=ops" } );
            Globals.hometeam = "Bulls";
            Globals.clockInterval = 7;

            Globals.ReadPreferences();

            Assert.Equal( "NBA 2019-20 REGULAR", Globals.season );
            Assert.Equal( "Bulls", Globals.hometeam );
            Assert.Equal( 7, Globals.clockInterval );

            Globals.WritePreferences();

            string[] lines = File.ReadAllLines( settingsINI );
            Assert.Contains( "Owner=ops", lines );
            Assert.Contains( "Read Interval=7", lines );
            Assert.Contains( "Home Team=Bulls", lines );
            // A key is the text before its first '='. The list equals its distinct form only if
            // the write replaced the existing Read Interval and Season lines instead of adding
            // second ones.
            string[] keys = lines.Where( line => line.Contains( "=" ) ).Select( line => line.Substring( 0, line.IndexOf( '=' ) ) ).ToArray();
            Assert.Equal( keys.Distinct(), keys );
        }
    }
}
