/*
 * Resolves the AutoCAD registry root keys that this customization code needs, and reads the
 * customization "environment" number from the user's registry. The machine and user root
 * properties each try the running host first. Next they try a product key read from an
 * identity.ini file beside the loaded assembly, and last the ProductRegRoot environment variable,
 * so any of the three can supply the result. BuildEnvironment starts from the user root and caches
 * its answer in two static fields for the rest of the process.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Autodesk.AutoCAD.Runtime;
using RegistryKey = Autodesk.AutoCAD.Runtime.RegistryKey;
using HostApplicationServices = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices;

namespace Autodesk.AutoCAD.Customization
{
  /// <summary>
  /// Provide helper functions to interact with CUIX files.
  /// </summary>
  internal class CUISharedUtil
  {
        /// <summary>
        /// Win32 profile reader: the return value is the number of characters copied into the
        /// buffer, so a result above zero means the key was found.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern long GetPrivateProfileString(string section, string key, string defValue, StringBuilder value, int size, string filePath);

    /// <summary>
    /// Return the registry root for building the AutoCAD installation.
    /// </summary>
    public static string HostMachineProductRootKey
    {
      get
      {
        string productRootKey = string.Empty;
        if( HostApplicationServices.Current != null )
          productRootKey = HostApplicationServices.Current.MachineRegistryProductRootKey;

        // Each fallback runs only while the key is still null or empty. If all three fail, the
        // result can be null, coming from an unset environment variable.
        if( string.IsNullOrEmpty( productRootKey ) )
          productRootKey = GetVerifiedRootKeyFromIni();

        if( string.IsNullOrEmpty( productRootKey ) )
          productRootKey = Environment.GetEnvironmentVariable( "ProductRegRoot" );

        return productRootKey;
      }
    }

    public static string HostMachineGlobalRootKey
    {
      get
      {
        string key = HostMachineProductRootKey;
        int i = key.IndexOf( ':' ); // cut it off at the : to get just the global root
        // For a root key such as A\B:C, i is 3 and the result is A\B.
        return key.Substring( 0, i );
      }
    }

    public static string HostUserProductRootKey
    {
      get
      {
        string productRootKey = string.Empty;
        // Same fallback chain as the machine key, but it starts from the host's per-user root.
        if( HostApplicationServices.Current != null )
          productRootKey = HostApplicationServices.Current.UserRegistryProductRootKey;

        if( string.IsNullOrEmpty( productRootKey ) )
          productRootKey = GetVerifiedRootKeyFromIni();
        if( string.IsNullOrEmpty( productRootKey ) )
          productRootKey = Environment.GetEnvironmentVariable( "ProductRegRoot" );
        return productRootKey;
      }
    }

    // This is saved in the registry under the Hive of the 
    // installed application root + "\Customization:environment"
    private static bool _isModeComputed = false;
    /// <summary>
    /// Cached result. It stays 0 unless a readable value is found, so every early return below
    /// agrees with what later cached calls return.
    /// </summary>
    private static int _mode;

    public static int BuildEnvironment()
    {
      if (_isModeComputed)
        return _mode;

      // Set before any lookup, so a missing key or a bad value is not retried and later calls
      // return the cached 0.
      _isModeComputed = true;

      string sKey = HostUserProductRootKey;
        
      if (sKey == null || sKey.Length==0)
          return 0;

      // The setting is read from HKEY_CURRENT_USER at the user root plus \Customization, value
      // name environment.
      sKey = sKey + @"\Customization";

      RegistryKey localRoot = Registry.CurrentUser;

      localRoot = localRoot.OpenSubKey( sKey );

      if (localRoot == null)
          return 0;
      
      object modeValue = localRoot.GetValue( "environment" );

      // The value may be stored as text or as a DWORD. Text is parsed as a decimal integer, a
      // non-numeric string gives 0, and any other stored type leaves 0.
      if (modeValue is string)
      {
        string modeText = modeValue as string;
        if( modeText == null || modeText.Length == 0)
          return 0;
        try
        {
          _mode = Convert.ToInt32( modeText );
        }
        catch (FormatException)
        {
          _mode = 0;
        }
      }
      else if (modeValue is int)
      {
        _mode = (int)modeValue;
      }

      return _mode;
      }

    private static string GetVerifiedRootKeyFromIni()
    {
      string defaultRootKeyValue = string.Empty;
      // Location of the assembly whose code called this method. Only its folder, up to and
      // including the last backslash, is used below.
      var autocadFolder = Assembly.GetCallingAssembly().Location;
      var autocadIdentityFile = autocadFolder.Substring( 0, autocadFolder.LastIndexOf( @"\", StringComparison.Ordinal ) + 1 ) + "identity.ini";
      // When identity.ini is not beside the assembly, a copy in a locale subfolder is used
      // instead, chosen with the help of identityver.ini.
      if( !File.Exists( autocadIdentityFile ) )
      {
        var autocadIdentityVerFile = autocadFolder.Substring( 0, autocadFolder.LastIndexOf( @"\", StringComparison.Ordinal ) + 1 ) + "identityver.ini";
        if( File.Exists( autocadIdentityVerFile ) )
        {
          var locale = string.Empty;
          var commandLine = Environment.GetCommandLineArgs();
          for( var i = 0; i < commandLine.Length; i++ )
          {
            // Matches the /language switch case-insensitively and takes the next argument, with
            // quotes removed, as the locale. A trailing switch with no value is ignored.
            if( commandLine[ i ].ToLower() != "/language" || !( i + 1 < commandLine.Length ) )
              continue;
            locale = commandLine[ i + 1 ];
            locale = locale.Replace( "\"", "" );
            break;
          }
          if( string.IsNullOrEmpty( locale ) )
          {
            StringBuilder sbValue = new StringBuilder( 512 );
            // With no locale on the command line, ProductVersionKey in identityver.ini names a key
            // under HKEY_LOCAL_MACHINE. Its subkeys are searched for a Variables\*UILOCALE default
            // value, and the first non-empty one wins.
            if( GetPrivateProfileString( "ProductIdentity", "ProductVersionKey", defaultRootKeyValue, sbValue, 512, autocadIdentityVerFile ) > 0 )
            {
              string productVersionKey = sbValue.ToString();
              using( var productVersionLocaleKey = Registry.LocalMachine.OpenSubKey( productVersionKey ) )
              {
                if( productVersionLocaleKey != null )
                {
                  var productVariableLocaleKeyNames = productVersionLocaleKey.GetSubKeyNames();
                  foreach( var productVariableLocaleKeyName in productVariableLocaleKeyNames )
                  {
                    using( var productLocaleKey = productVersionLocaleKey.OpenSubKey( productVariableLocaleKeyName + "\\Variables\\*UILOCALE" ) )
                    {
                      if( productLocaleKey != null )
                      {
                        locale = (string)productLocaleKey.GetValue( "", defaultRootKeyValue );
                        if( !string.IsNullOrEmpty( locale ) )
                          break;
                      }
                    }
                  }
                }
              }
            }
          }
          // Falls back to en-US, so the path becomes the assembly folder plus en-US\identity.ini.
          if( string.IsNullOrEmpty( locale ) )
            locale = "en-US";
          autocadIdentityFile = autocadFolder.Substring( 0, autocadFolder.LastIndexOf( @"\", StringComparison.Ordinal ) + 1 ) + locale + @"\identity.ini";
        }
        if( !File.Exists( autocadIdentityFile ) )
          return string.Empty;
      }

      var sb = new StringBuilder( 512 );
      if( GetPrivateProfileString( "ProductIdentity", "ProductRegistryRootKey", defaultRootKeyValue, sb, 512, autocadIdentityFile ) <= 0 )
        return string.Empty;
      string value = sb.ToString();
      // Splitting into at most 5 parts accepts only keys with at least four backslashes. A\B\C\D\E
      // gives 5 parts and is returned whole, while A\B\C gives 3 parts and yields an empty string.
      var keyParts = value.Split( new[] { '\\' }, 5 );
      if( keyParts.Length != 5 )
        return string.Empty;

      return value;
    }
  }
}
