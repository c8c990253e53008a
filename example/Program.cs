/*
 * Reads the saved settings into the static Globals fields, writes them back only when exactly one
 * argument gives a new home team, then prints each setting on its own labelled line.
 */
using System;
using dummyReader;

namespace Example {
    /// <summary>
    /// Loads the settings, saves a home team given as the one argument, then prints every setting.
    /// </summary>
    public static class Program {
        public static void Main( string[] args ) {
            // Reading first means the write below saves the loaded values of the other settings
            // along with the new home team.
            Globals.ReadPreferences();
            // With no arguments, or two or more, nothing is written here.
            if ( args.Length == 1 ) {
                Globals.hometeam = args[0];
                Globals.WritePreferences();
            }

            Console.WriteLine( "Settings folder: " + Globals.dataDir );
            Console.WriteLine( "MySQL Server: " + Globals.MySQLServer );
            Console.WriteLine( "MySQL Userid: " + Globals.MySQLUserid );
            Console.WriteLine( "MySQL Password: " + Globals.MySQLPassword );
            Console.WriteLine( "MySQL Port: " + Globals.MySQLPort );
            Console.WriteLine( "MySQL Database: " + Globals.DatabaseName );
            Console.WriteLine( "Flow URL: " + Globals.flowURL );
            Console.WriteLine( "Flow Content Group: " + Globals.contentGroup );
            Console.WriteLine( "Read Interval: " + Globals.clockInterval );
            Console.WriteLine( "Read Interval In-Progress: " + Globals.clockIntervalInProgress );
            Console.WriteLine( "Enabled: " + Globals.enabled );
            Console.WriteLine( "APIKEY: " + Globals.apikey );
            Console.WriteLine( "Season: " + Globals.season );
            Console.WriteLine( "Home Team: " + Globals.hometeam );
            Console.WriteLine( "UAT: " + Globals.uat );
            Console.WriteLine( "League Code: " + Globals.leagueCode );
        }
    }
}
