// Stand-in for the BLSoft library's IniFile, which no registry serves: reads and writes the
// [Section] and Key=Value lines of a text file in plain managed code.
using System;
using System.Collections.Generic;
using System.IO;

namespace BLSoft {
    public class IniFile {
        private readonly string path;

        public IniFile( string path ) {
            this.path = path;
        }

        public string ReadValue( string section, string key, string defaultValue ) {
            if ( !File.Exists( path ) ) {
                return defaultValue;
            }
            string[] lines = File.ReadAllLines( path );
            int end;
            int index = Find( lines, section, key, out end );
            return index < 0 ? defaultValue : lines[index].Substring( lines[index].IndexOf( '=' ) + 1 ).Trim();
        }

        public int ReadValue( string section, string key, int defaultValue ) {
            int value;
            return int.TryParse( ReadValue( section, key, string.Empty ), out value ) ? value : defaultValue;
        }

        public bool ReadValue( string section, string key, bool defaultValue ) {
            bool value;
            return bool.TryParse( ReadValue( section, key, string.Empty ), out value ) ? value : defaultValue;
        }

        public void WriteValue( string section, string key, string value ) {
            List<string> lines = File.Exists( path ) ? new List<string>( File.ReadAllLines( path ) ) : new List<string>();
            int end;
            int index = Find( lines, section, key, out end );
            if ( index >= 0 ) {
                lines[index] = key + "=" + value;
            } else if ( end >= 0 ) {
                lines.Insert( end, key + "=" + value );
            } else {
                lines.Add( "[" + section + "]" );
                lines.Add( key + "=" + value );
            }
            File.WriteAllLines( path, lines );
        }

        public void WriteValue( string section, string key, int value ) {
            WriteValue( section, key, value.ToString() );
        }

        public void WriteValue( string section, string key, bool value ) {
            WriteValue( section, key, value.ToString() );
        }

        /// <summary>
        /// Returns the index of the key's line in the section, or -1. end is the index just past
        /// the section's last non-blank line, or -1 where the file has no such section.
        /// </summary>
        private static int Find( IList<string> lines, string section, string key, out int end ) {
            end = -1;
            bool inSection = false;
            for ( int i = 0; i < lines.Count; i++ ) {
                string line = lines[i].Trim();
                if ( line.StartsWith( "[" ) && line.EndsWith( "]" ) ) {
                    inSection = string.Equals( line.Substring( 1, line.Length - 2 ).Trim(), section, StringComparison.OrdinalIgnoreCase );
                    if ( inSection ) {
                        end = i + 1;
                    }
                } else if ( inSection && line.Length > 0 ) {
                    end = i + 1;
                    int equals = line.IndexOf( '=' );
                    if ( equals > 0 && string.Equals( line.Substring( 0, equals ).Trim(), key, StringComparison.OrdinalIgnoreCase ) ) {
                        return i;
                    }
                }
            }
            return -1;
        }
    }
}
