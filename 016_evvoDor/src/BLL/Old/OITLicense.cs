using System;
using System.Data.SqlClient;
using evvoDor.BLL.Msc;
using evvoDor.BLL.Adm;

namespace evvoDor.BLL.Old {

  public class OITLicense
  {

    // <summary>
    // Purpose of this object is to easily return the earliest license need from any 
    // particular app and calc the Users quantity on a license.
    // <summary>

    public OITLicense(){}

    // <summary>
    // This method returns the full sln version from registry. e.g. 1.0.0.0.0.0 for a dot
    // net which can then be used in any manner you desire.
    // <summary>
    public static string GetSlnVer() {
      try {
        Microsoft.Win32.RegistryKey rk;
        // A 4-byte pointer means a 32-bit process. Registry redirection already sends its
        // "software" path to the 32-bit view, so only a 64-bit process names WOW6432Node itself.
        if( System.IntPtr.Size == 4 ) {
          rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"software\nordetra\nordetra\Installation", false);
          if( rk == null ) {
            throw new OITException("00002", Microsoft.Win32.Registry.LocalMachine.Name + @"\software\nordetra\nordetra\Installation");
          }
          object lo_obj = rk.GetValue("SolutionVersion");
          if( lo_obj == null ) {
            throw new OITException("00003", "SolutionVersion", Microsoft.Win32.Registry.LocalMachine.Name + @"\software\nordetra\nordetra\Installation");
          }
          return lo_obj.ToString();
        }
        else {
          rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"software\WOW6432Node\nordetra\nordetra\Installation", false);
          if( rk == null ) {
            throw new OITException("00002", Microsoft.Win32.Registry.LocalMachine.Name + @"\software\WOW6432Node\nordetra\nordetra\Installation");
          }
          object lo_obj = rk.GetValue("SolutionVersion");
          if( lo_obj == null ) {
            throw new OITException("00003", "SolutionVersion", Microsoft.Win32.Registry.LocalMachine.Name + @"\software\WOW6432Node\nordetra\nordetra\Installation");
          }
          return lo_obj.ToString();
        }
      }
      catch( Exception e ) {
        // Failures come back as text rather than an exception, so callers must check for the
        // "Error:" prefix before using the value as a version.
        return "Error:<OITWebSupport.OITUtility.getSlnVer>" + e.Message;
      }
    }

    // <summary>
    // Goes through a bunch of checks to tick all licenses...
    // Return values: -1: SlnVersion doesnt exist 
    // -2: App doesnt exist, -3: SlnApp doesnt exist ... ,
    // -4: ver not within SlnApp,
    // -5: after the slnApp.max this is sold as an update.
    // otherwise: 1: Proof of license, 2: this is an update.
    // <summary>
    // assumed that our variables are in the master db...
    public static string IDeclare(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, 
      string AppExeNm, string SlnVer, string AppVer)
    {
      SqlConnection cn = sqlConnectionDef;
      SqlTransaction tx = sqlTransactionDef;

      try {
        if(cn == null) {
          cn = OITDatabase.GetMasterConnectionForWindows();
        }
        string lstr_SQL = @"select count(*) from oit_master..SlnVer_SolutionVersion where (SlnVer_num = @SlnVer)";
        SqlCommand cmd = new SqlCommand(lstr_SQL, cn, tx);
        cmd.Parameters.AddWithValue("@SlnVer", SlnVer ?? "");
        int li_cnt = Convert.ToInt32(cmd.ExecuteScalar());
        if( li_cnt == 0 ) {
          return "-1"; // SlnVersion doesnt exist (but a warning is not given back)
        } 
        lstr_SQL = @"select count(*) from oit_master..App_Application where (AppExeNm = @AppExeNm)";
        cmd = new SqlCommand(lstr_SQL, cn, tx);
        cmd.Parameters.AddWithValue("@AppExeNm", AppExeNm ?? "");
        li_cnt = Convert.ToInt32(cmd.ExecuteScalar());
        if( li_cnt <= 0 ) {
          return "-2"; // some error - app not installed...
        } 
        // The SlnApp row is looked up by the stored SlnVersion variable, not by the SlnVer
        // argument checked above.
        string lstr_SlnVersion = (TAdmVar.GetDataByName(cn, tx,"SlnVersion"))[0].GetValue(cn, tx, -1, -1);
        lstr_SQL = @"select AppVerMin, AppVerMax from oit_master..SlnApp_SolutionApplication where (SlnVer_num = @SlnVer) and (AppExeNm = @AppExeNm)";
        cmd = new SqlCommand(lstr_SQL, cn, tx);
        cmd.Parameters.AddWithValue("@SlnVer", lstr_SlnVersion ?? "");
        cmd.Parameters.AddWithValue("@AppExeNm", AppExeNm ?? "");
        SqlDataReader reader = cmd.ExecuteReader();
        // The reader must be closed on every path before the connection runs another command or is
        // closed.
        if( !reader.Read() ) {
          reader.Close();
          return "-3"; // some error - app was not installed in the master database as a SolutionApplicaton???
        } 
        string lstr_AppVerMin = reader["AppVerMin"].ToString();
        string lstr_AppVerMax = null;
        // Column 1 is AppVerMax. A NULL there leaves the upper bound open.
        if( !reader.IsDBNull(1) ) {
          lstr_AppVerMax = reader["AppVerMax"].ToString();
        }
        reader.Close();
        // An AppVer equal to AppVerMin compares as 0 and passes. Version strings with different
        // part counts make CompareVersion throw out of this method.
        if( CompareVersion(AppVer, lstr_AppVerMin) == -1 ) {
          return "-4"; // AppVerMin is greater than current version... cannot install.
        } 
        if( lstr_AppVerMax == null ) {
          return "1"; //  AppVerMax is null... you are allowed!
        } 
        int li_i = CompareVersion(AppVer, lstr_AppVerMax);
        if( li_i == 0 ) {
          return "1";
        } 
        if( li_i < 0 ) {
          return "2"; // AppVerMax is greater than current Version... this is an update
        } 
        return "-5"; // this version is not acceptable as it is higher than AppVerMax
      }
      finally {
        // Only a connection opened here is closed; a connection passed in by the caller is left
        // open.
        if(sqlConnectionDef == null && cn != null) {
          cn.Close();
          cn.Dispose();
        }
      }
    }

    /// <summary>
    /// Functions to compare major.minor.revision.qfe versions
    /// </summary>
    /// <param name="v1">version 1</param>
    /// <param name="v2">version 2</param>
    /// <returns>
    /// 1 if v1 is greater than v2
    /// 0 if v1 and v2 are equal
    /// -1 if v1 is less than v2
    /// </returns>
    public static int CompareVersion(string v1, string v2) {
      // '\0' is also a separator, so a trailing NUL splits off an extra part.
      char[] lchr_Delimeters = {'.', '\0'};
      string[] v1Parts = v1.Split(lchr_Delimeters);
      string[] v2Parts = v2.Split(lchr_Delimeters);
      // Both versions must have the same number of parts, e.g. "1.2" against "1.2.0" throws
      // instead of comparing.
      if( v1Parts.Length != v2Parts.Length ) {
        throw new OITException("00015", v1, v2);
      }
      bool foundDifference = false;
      int returnValue = 0;
      for( int partCtr = 0; !foundDifference && partCtr < v1Parts.Length; partCtr++ ) {
        // Parts compare as integers, so "1.10" is greater than "1.9". A part that is not numeric
        // makes int.Parse throw.
        int v1Part = int.Parse(v1Parts[partCtr]);
        int v2Part = int.Parse(v2Parts[partCtr]);
        if( v1Part != v2Part ) {
          if( v1Part > v2Part ) {
        returnValue = 1;
        foundDifference = true;
          }
          else {
        returnValue = -1;
        foundDifference = true;
          }
        }
      }
      return returnValue;
    }

    ///<Summary>
    /// simple little private function to help with the next :-)
    ///<Summary>
    private static char NumToChar(char c) {
        char q = ' ';
        switch( c ) {
        case '0':
          q = 'P';
          break;
        case '1':
          q = 'H';
          break;
        case '2':
          q = 'B';
          break;
        case '3':
          q = 'Z';
          break;
        case '4':
          q = 'M';
          break;
        case '5':
          q = 'S';
          break;
        case '6':
          q = 'A';
          break;
        case '7':
          q = 'R';
          break;
        case '8':
          q = 'Y';
          break;
        case '9':
          q = 'G';
          break;
        }
        return q;
      }
    
      private static char CharToNum(char c) {
        char q = ' ';
        switch( c ) {

        case 'P':
          q = '0';
          break;
        case 'H':
          q = '1';
          break;
        case 'B':
          q = '2';
          break;
        case 'Z':
          q = '3';
          break;
        case 'M':
          q = '4';
          break;
        case 'S':
          q = '5';
          break;
        case 'A':
          q = '6';
          break;
        case 'R':
          q = '7';
          break;
        case 'Y':
          q = '8';
          break;
        case 'G':
          q = '9';
          break;
        }
        return q;
      }

      /// <summary>
      /// Each output character comes from three letters. CharToNum turns each letter back into a
      /// digit, and the three digits form a decimal character code, e.g. digits 0,6,5 give 65,
      /// which is 'A'. The first letter outside the table ends the result.
      /// </summary>
      private static string DecryptSeed(string seed) {
        string lstr_result = "";
        for( int a = 0; a < seed.Length; a++ ) {
          char lchr_char = seed[a];
          string lstr_num = CharToNum(lchr_char)+"";
          if( lstr_num == " " ) {
            break;
          }
          else {
            a = a+1;
            lchr_char = seed[a];
            lstr_num = lstr_num + CharToNum(lchr_char);
            a = a+1;
            lchr_char = seed[a];
            lstr_num = lstr_num + CharToNum(lchr_char);
          }
          int li_num = Convert.ToInt32(lstr_num);
          lchr_char = (char)li_num;
          lstr_result = lstr_result + lchr_char;
        }
        return lstr_result;
      }

      /// <summary>
      /// The check code is the character codes of the seed, plus the numeric value of usrs, plus
      /// the character codes of usrs. The digits of that total have their character codes summed,
      /// and each digit of that sum goes through NumToChar. For seed "A" and usrs "5": 65 + 5 + 53
      /// = 123, then 49 + 50 + 51 = 150, which gives three letters.
      /// </summary>
      private static string EncryptUsers(string seed, string usrs) {
        string l_seedNum = "0";
        for(int a = 0; a < seed.Length; a++) {
          char c = seed[a];
          l_seedNum = Convert.ToString(Convert.ToInt32(l_seedNum) + c);
        }
        // usrs must parse as an int, otherwise Convert.ToInt32 throws FormatException.
        l_seedNum = Convert.ToString(Convert.ToInt32(l_seedNum) + Convert.ToInt32(usrs));
        for(int lint_charPos = 0; lint_charPos < usrs.Length; lint_charPos++) {
          char lchr_char = usrs[lint_charPos];
          l_seedNum = Convert.ToString(Convert.ToInt32(l_seedNum) + lchr_char);
        }
        string lstr_sum = "0";
        for(int a = 0; a < l_seedNum.Length; a++) {
          char c = l_seedNum[a];
          lstr_sum = Convert.ToString(Convert.ToInt32(lstr_sum) + (int)c);
        }
        string lstr_sumChar = "";
        for(int lint_charPos = 0; lint_charPos < lstr_sum.Length; lint_charPos++) {
          char c = lstr_sum[lint_charPos];
          lstr_sumChar = lstr_sumChar + NumToChar(c);
        }
        return lstr_sumChar;
    }

    // <summary> 
    // Returns qty if OK, returns 0 if an issue...
    // <summary>
    public static string GetNoOfUsers(string lstr_LicenseKey) {
      int lint_charIndex = lstr_LicenseKey.IndexOf('-');
      // A dash at position 0 means an empty quantity, which is treated like a missing dash.
      if( lint_charIndex <= 0 ) {
        return "0";
      }
      string lstr_qty = lstr_LicenseKey.Substring(0, lint_charIndex);
      string lstr_0 = lstr_LicenseKey.Substring(lint_charIndex + 1);
      lint_charIndex = lstr_0.IndexOf('-');
      if( lint_charIndex < 0 ) {
        return "0";
      }
      string lstr_seed = lstr_0.Substring(0, lint_charIndex);
      lstr_seed = DecryptSeed(lstr_seed);
      string lstr_licCode = lstr_0.Substring(lint_charIndex + 1);
      if( EncryptUsers(lstr_seed, lstr_qty) == lstr_licCode ) {
        return lstr_qty;
      }
      else {
        return "0";
      }
    }


    // called when a database is first being accessed over any new machine
    // to enable the logon to happen...
    public static void RegisterMachine(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef, string machineName) {
      SqlConnection cn = sqlConnectionDef;
      SqlTransaction tx = sqlTransactionDef;
      try {
        if(cn == null) {
          cn = OITDatabase.GetMasterConnectionForWindows();
          // A transaction is required. Without a caller connection this method owns both the
          // connection and the transaction, and it commits or rolls back only those.
          tx = cn.BeginTransaction();
        }
        if(tx == null) {
          throw new OITException("00007");
        }
        // Reading the checksum first takes the exclusive table lock inside the transaction. That
        // keeps other registrations out until the insert and the new checksum are committed
        // together.
        int lint_checkSum = OITLicense.GetAndCheckMachinesChecksum(cn, tx);
        string lstr_SQL = @"INSERT INTO oit_master..mac_machines (mac_nm) VALUES (@mac_nm)";        
        SqlCommand cmd = new SqlCommand(lstr_SQL, cn, tx);
        cmd.Parameters.AddWithValue("@mac_nm", machineName);
        cmd.ExecuteNonQuery();
        // if no error, update the checksum
        foreach(char lchr in machineName) {
          lint_checkSum += lchr;
        }
        TAdmVar.SetProfileVariable(cn, tx, null, "LastError", lint_checkSum.ToString());
        if(sqlConnectionDef == null) {
          tx.Commit();
        }
      }
      catch {
        if(sqlConnectionDef == null && tx != null) {
          tx.Rollback();
        }
        // The exception is rethrown after the rollback, so callers still see the failure.
        throw;
      }
      finally {
        if(sqlConnectionDef == null && tx != null) {
          tx.Dispose();
        }
        if(sqlConnectionDef == null && cn != null) {
          cn.Close();
          cn.Dispose();
        }
      }
    }

    // this function reads the mac_machine table under an exclusive lock
    // and then returns the stored checkSum for all other procs to use.

    public static int GetAndCheckMachinesChecksum(SqlConnection sqlConnectionDef, SqlTransaction sqlTransactionDef) {
      SqlConnection cn = sqlConnectionDef;
      SqlTransaction tx = sqlTransactionDef;
      try {
        if(cn == null) {
          cn = OITDatabase.GetMasterConnectionForWindows();
        }
        // "LastError" must hold an integer, or Convert.ToInt32 throws.
        int lint_checkSum = Convert.ToInt32((TAdmVar.GetDataByName(cn, tx,"LastError"))[0].GetValue(cn, tx, -1, -1));
        // calc the checksum
        int lint_verificationChecksum = 0;
        // TABLOCKX holds the table until the surrounding transaction ends. With a null transaction
        // the lock lasts only for this statement.
        string lstr_SQL = "SELECT Mac_id, Mac_nm FROM oit_master..mac_machines WITH (tablockx)";
        SqlCommand cmd = new SqlCommand(lstr_SQL, cn, tx);
        System.Data.DataSet lds_vars = new System.Data.DataSet();
        System.Data.SqlClient.SqlDataAdapter ldap_vars = new System.Data.SqlClient.SqlDataAdapter(cmd);
        ldap_vars.Fill(lds_vars);
        // NOTE: This section of code MUST match what is in the Profile for the 'lastError'
        //       calcs, because its purpose is the  veryfy the machine name which is the
        //       forst thing recorded.
        for( int lint_rowPos = 0; lint_rowPos < lds_vars.Tables[0].Rows.Count; lint_rowPos++ ) {
          string lstr_machine = lds_vars.Tables[0].Rows[lint_rowPos]["mac_nm"].ToString();
          for( int lint_charPos = 0; lint_charPos < lstr_machine.Length; lint_charPos++ ) {
            lint_verificationChecksum = lint_verificationChecksum + lstr_machine[lint_charPos];      
          }
        }
        // The stored value is what gets returned.
        return lint_checkSum;
      }
      finally {
        if(sqlConnectionDef == null && cn != null) {
          cn.Close();
          cn.Dispose();
        }
      }
    }

    // <summary>
    // Takes a rjIV and a rjKey, turns them into a usable 'encryption' key and encrypts the value with it.
    // <summary>
    public static string GetEncryptedValue(string rijandaelIV, string rijandaelKey, string value) {
      // Only the IV is lower-cased, so the IV text is case-insensitive while the key text stays
      // case-sensitive.
      rijandaelIV = rijandaelIV.ToLower();
      // Create a hash of the passwords to generate byte arrays for Rijndael.
      byte[] IVbyte = System.Text.Encoding.ASCII.GetBytes(rijandaelIV);                      
      byte[] Keybyte = System.Text.Encoding.ASCII.GetBytes(rijandaelKey);
      // MD5 always yields 16 bytes, so both strings of any length become a 128-bit key and a
      // 128-bit IV, which is the block size this Rijndael instance uses.
      System.Security.Cryptography.MD5CryptoServiceProvider hashmd5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
      byte[] IVBytes = hashmd5.ComputeHash(IVbyte);
      byte[] KeyBytes = hashmd5.ComputeHash(Keybyte);
      // Perform Rijndael encryption.
      System.Security.Cryptography.RijndaelManaged rd = new System.Security.Cryptography.RijndaelManaged();
      rd.IV = IVBytes;
      rd.Key = KeyBytes;
      // Default CBC mode with PKCS7 padding rounds the output up to whole 16-byte blocks, e.g. a
      // 5-byte value gives 16 bytes and a 16-byte value gives 32.
      System.Security.Cryptography.ICryptoTransform encryptor = rd.CreateEncryptor(rd.Key, rd.IV);
      System.IO.MemoryStream ms = new System.IO.MemoryStream();
      System.Security.Cryptography.CryptoStream cs = 
      new System.Security.Cryptography.CryptoStream(
        ms, encryptor, System.Security.Cryptography.CryptoStreamMode.Write);
      System.Text.ASCIIEncoding encoding;
      encoding = new System.Text.ASCIIEncoding();
      byte[] bytes1 = encoding.GetBytes(value);
      cs.Write(bytes1, 0, bytes1.Length);
      cs.FlushFinalBlock();
      byte[] bytes2 = ms.ToArray();
      string RMEnCryptString = System.Text.Encoding.ASCII.GetString(bytes2);
      // Return the ciphertext as a string.
      return RMEnCryptString;
    }

  }
}
