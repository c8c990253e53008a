/*
 * Holds the application's process-wide settings as static members, with built-in defaults, and
 * persists them to a settings.ini file through IniFile. ReadPreferences should run before the
 * values are used. If the file is missing, it writes the current defaults out instead of reading.
 * Otherwise each setting is loaded over its default. WritePreferences saves every setting back
 * using the same section and key names. Five of the settings sit behind properties that take a
 * shared lock on every get and set; the rest are plain public fields.
 */
using System;
using System.IO;
using System.Windows.Forms;
using BLSoft;

namespace dummyReader {
    public class Globals {
        public static string MySQLServer = "localhost";
        public static string MySQLUserid = "Updater";
        public static string MySQLPassword = "<db-password>";
        public static string MySQLPort = "3306";
        public static string DatabaseName = "superticker";
        public static string flowURL = "localhost/chameleon";
        public static string contentGroup = "Global";
        private static string _hometeam = "Raptors";
        private static string _apikey = string.Empty;
        private static string _season = "NBA 2018-19 REGULAR";
        private static bool _uat = false;
        private static string _leagueCode = "00";
        public static bool enabled = true;
        public static int clockInterval = 1;
        public static int clockIntervalInProgress = 10;
        /// <summary>
        /// Each lock-guarded property reads or writes its backing field only while holding locker,
        /// so a value set on one thread is seen whole by readers on another.
        /// </summary>
        public static string hometeam {
            get {
                lock ( locker ) {
                    return _hometeam;
                }
            }
            set {
                lock ( locker ) {
                    _hometeam = value;
                }
            }
        }

        public static string apikey {
            get {
                lock ( locker ) {
                    return _apikey;
                }
            }
            set {
                lock ( locker ) {
                    _apikey = value;
                }
            }
        }

        public static string season {
            get {
                lock ( locker ) {
                    return _season;
                }
            }
            set {
                lock ( locker ) {
                    _season = value;
                }
            }
        }

        public static bool uat {
            get {
                lock ( locker ) {
                    return _uat;
                }
            }
            set {
                lock ( locker ) {
                    _uat = value;
                }
            }
        }

        public static string leagueCode {
            get {
                lock ( locker ) {
                    return _leagueCode;
                }
            }
            set {
                lock ( locker ) {
                    _leagueCode = value;
                }
            }
        }

        /// <summary>
        /// CommonAppDataPath ends in a product-version folder, so taking its Parent keeps
        /// settings.ini in the product folder that all versions share; CreateDirectory makes sure
        /// the path exists first.
        /// </summary>
        public static string dataDir = Directory.CreateDirectory( Application.CommonAppDataPath ).Parent.FullName;
        private static string settingsINI = dataDir + @"\settings.ini";
        /// <summary>
        /// Shared by all five guarded properties, so only one of their gets or sets runs at a time.
        /// </summary>
        private static readonly object locker = new object();

        /// <summary>
        /// On a first run with no file, this writes the built-in defaults to disk and leaves the
        /// in-memory values unchanged.
        /// </summary>
        public static void ReadPreferences() {
            if ( !File.Exists( settingsINI ) ) {
                WritePreferences();
                return;
            }

            IniFile iniFile = new IniFile( settingsINI );

            // Each call passes the current value as the fallback, so a key that is absent from the
            // file keeps its default instead of becoming empty or zero.
            MySQLServer = iniFile.ReadValue( "MySQL", "Server", MySQLServer );
            MySQLUserid = iniFile.ReadValue( "MySQL", "Userid", MySQLUserid );
            MySQLPassword = iniFile.ReadValue( "MySQL", "Password", MySQLPassword );
            MySQLPort = iniFile.ReadValue( "MySQL", "Port", MySQLPort );
            DatabaseName = iniFile.ReadValue( "MySQL", "Database", DatabaseName );

            flowURL = iniFile.ReadValue( "Flow", "URL", flowURL );
            contentGroup = iniFile.ReadValue( "Flow", "Content Group", contentGroup );

            // These settings use typed ReadValue overloads (int, bool) chosen by the type of the
            // fallback argument.
            clockInterval = iniFile.ReadValue( "Datafeed", "Read Interval", clockInterval );
            clockIntervalInProgress = iniFile.ReadValue( "Datafeed", "Read Interval In-Progress", clockIntervalInProgress );

            enabled = iniFile.ReadValue( "Datafeed", "Enabled", enabled );

            // This key sits in the "Datefeed" section, not "Datafeed"; WritePreferences uses the
            // same spelling, so the two must change together or a saved key will not be found on
            // read.
            apikey = iniFile.ReadValue( "Datefeed", "APIKEY", apikey );
            season = iniFile.ReadValue( "Datafeed", "Season", season );
            hometeam = iniFile.ReadValue( "Datafeed", "Home Team", hometeam );
            uat = iniFile.ReadValue( "Datafeed", "UAT", uat );
            leagueCode = iniFile.ReadValue( "Datafeed", "League Code", leagueCode );
        }

        /// <summary>
        /// Writes every setting, including ones still at their defaults, so the file always lists
        /// the full set of keys ReadPreferences looks for.
        /// </summary>
        public static void WritePreferences() {

            IniFile iniFile = new IniFile( settingsINI );

            iniFile.WriteValue( "MySQL", "Server", MySQLServer );
            iniFile.WriteValue( "MySQL", "Userid", MySQLUserid );
            iniFile.WriteValue( "MySQL", "Password", MySQLPassword );
            iniFile.WriteValue( "MySQL", "Port", MySQLPort );
            iniFile.WriteValue( "MySQL", "Database", DatabaseName );

            iniFile.WriteValue( "Flow", "URL", flowURL );
            iniFile.WriteValue( "Flow", "Content Group", contentGroup );

            iniFile.WriteValue( "Datafeed", "Read Interval", clockInterval );
            iniFile.WriteValue( "Datafeed", "Read Interval In-Progress", clockIntervalInProgress );

            iniFile.WriteValue( "Datafeed", "Enabled", enabled );

            iniFile.WriteValue( "Datefeed", "APIKEY", apikey);
            iniFile.WriteValue( "Datafeed", "Season", season );
            iniFile.WriteValue( "Datafeed", "Home Team", hometeam );
            iniFile.WriteValue( "Datafeed", "UAT", uat );
            iniFile.WriteValue( "Datafeed", "League Code", leagueCode );
        }
    }
}
