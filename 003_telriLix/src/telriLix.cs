using System;

namespace telriLix
{
    public class telriLix
    {
        public telriLix()
        {
        }

        /// <summary>
        /// Provides errors description after substitutes supplied values for
        /// place holders.
        /// </summary>
        /// <param name="lstrErrorCode">error code</param>
        /// <param name="args">substitution value</param>
        public static string GetErrorMessage(string lstrErrorCode, string[] args)
        {
            bool blnDefination = false; // indicate if an error definition  
                                        // required to use description 
                                        // setting

            String lstrValue = null;  // Holds error message

            // Codes match exactly and case-sensitively; a null code falls to the default branch
            // and shows as empty between the brackets.
            switch (lstrErrorCode)
            {
                case "veltevikScanner.0001":
                    lstrValue = "Parameter <{0}> not found.";
                    break;
                case "veltevikScanner.0002":
                    lstrValue = "Configuration file <{0}>\n is tampered or corrupt, continue? Selecting yes will delete it and create new one\nelse application will terminate.";
                    break;
                case "veltevikScanner.0003":
                    lstrValue = "Target Folder <{0}>\n not found! Switching over to the parent folder.";
                    break;
                case "veltevikScanner.0004":
                    lstrValue = "Configuration file <{0}>\n, does not exists. All configuration settings are lost and default settings will be created."; ;
                    break;

                default:
                    lstrValue = "Description Not Found  for Error <" 
                                + lstrErrorCode + ">";               
                    blnDefination  = true;       // if description not 
                                                 // found definition is used to
                                                 // prepare messagee.
                    break;
            }

            // Fewer values than placeholders, or a null args array, makes String.Format throw, and
            // the catch returns the unfilled template with the code instead. Extra values are
            // ignored.
            try
            {
                // Unknown codes skip formatting, because the code text was joined into the message
                // and any braces in it would make String.Format throw.
                if (blnDefination == false)
                    lstrValue = String.Format(lstrValue, args);
            }
            catch 
            {
                // not all parameter recieved for mapping incoming value 
                lstrValue = "Not all argurments supplied to handle the \nErrorCode: "
                    + lstrErrorCode + "\nErrorMessage: " + lstrValue;
            }
            return lstrValue;
        }
    }
}
