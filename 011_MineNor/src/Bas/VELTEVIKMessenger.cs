/*
 * Looks up user-facing message text by code in an XML file kept in a shared folder next to the
 * executable's folder, and shows it to the user. GetMessageCode loads that file once into a static
 * DataSet, filters its "message" table by code and turns stored \n sequences into real line
 * breaks. The string overload of FlashMessage maps each known code to the named entries it reads
 * from the args dictionary, fills the template's placeholders with them, puts "(code): " in front
 * and returns the button the user pressed. The exception overload skips the file and opens an
 * error form as a dialog under whichever parent form is available.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Windows.Forms;

namespace MineNor.Bas
{
    /// <summary>
    /// Has only static members, so callers never create an instance; the one piece of state shared
    /// between calls is the cached message table.
    /// </summary>
    class VELTEVIKMessenger    // <---------------------- class VELTEVIKMessenger
    {

        #region private (local) variabled
        /// <summary>
        /// Null until GetMessageCode first loads messages.xml, then kept for the rest of the
        /// process so the file is read once. A failed load puts it back to null, so the next lookup
        /// tries the file again instead of keeping a half-filled DataSet.
        /// </summary>
        static DataSet dataSetMessages;
        #endregion       // <------------------------ region private (local) variabled

        #region   // <-------------------------------- methods *******************
        /// <summary>
        /// Returns the description stored for a code. The first call fills the cache, and later
        /// calls only filter it. The text may still hold placeholders such as {0}; FlashMessage
        /// fills them with string.Format after putting the code prefix in front, so this method
        /// never formats. A missing or unreadable file, or an exception thrown while reading it,
        /// reaches the caller unless it is a VELTEVIKException.
        /// </summary>
        public static string GetMessageCode(string AppMessageCode)    // <-- public static string GetMessageCode 
        {
            FileInfo fi;

            // Lazy load: the file is read only while no DataSet is cached.
            if (dataSetMessages == null)
            {
                // Application.ExecutablePath is the full path of the running executable; its
                // Directory is the folder the path built below climbs out of.
                fi = new FileInfo(Application.ExecutablePath);

                /************ Read messages.xml ************/
                dataSetMessages = new DataSet();
                // The exe's own folder (the last one in the path) is swapped for "veltevikCommon",
                // so an exe in C:\App\bin\x.exe reads C:\App\veltevikCommon\messages.xml.
                string DIRPATH_VELTEVIK_COMMOM = Path.Combine(Path.Combine(Path.GetDirectoryName(fi.Directory.FullName) ?? string.Empty, "veltevikCommon"), "messages.xml");

                // ReadXml works out the tables from the file itself; the lookup below needs a
                // table named "message" with the columns messagecode and messagedescription.
                try
                {
                    dataSetMessages.ReadXml(DIRPATH_VELTEVIK_COMMOM);
                }
                catch (Exception ex)
                {
                    // Drops the DataSet before deciding whether to rethrow, so no partly read data
                    // stays cached for later calls.
                    dataSetMessages = null;
                    // Only VELTEVIKException is swallowed here; any other load error is rethrown
                    // to the caller with its original stack.
                    if (!(ex is VELTEVIKException)) throw;
                }
            }

            /************************************************** Message Displaying **********/
            DataView dvMessage = new DataView(dataSetMessages.Tables["message"]);
            // The code sits inside single quotes in a DataColumn filter expression, so each quote
            // is doubled: a code O'1 gives messagecode='O''1'. A null code is matched as the empty
            // string instead of failing while the filter is built.
            dvMessage.RowFilter = "messagecode='" + (AppMessageCode ?? string.Empty).Replace("'", "''") + "'";
            // Takes the first row the filter leaves. When no row has the code the view is empty
            // and indexing it throws; FlashMessage's catch turns that into its file notice. A
            // DBNull description turns into an empty string through ToString.
            string sReturnMessage = dvMessage[0]["messagedescription"].ToString();

            // The file stores line breaks as the two characters backslash and n, so a stored "Line
            // one\nLine two" comes back as two lines in the message box.
            sReturnMessage = sReturnMessage.Replace(@"\n", "\n");

            return sReturnMessage;
        }    // <----- public static string GetMessageCode 

        /// <summary>
        /// Shows an exception through the error form as a modal dialog, not as a plain message box,
        /// and does not touch messages.xml. The owner form is frmParent when one is given,
        /// otherwise Program.frmMain, otherwise Program.frmLogin.
        /// </summary>
        public static DialogResult FlashMessage(Exception exc, FrmBasCore frmParent = null)
        {
            // A new error form is built on every call, so each exception gets its own dialog
            // instance.
            FrmBasError frmBasError = new FrmBasError();
            // Arguments are passed by name. The key is the enum member's name as a string, from
            // ToString, not its numeric value.
            Dictionary<string, object> dicArgs = new Dictionary<string, object>();

            dicArgs.Add(FrmBasError.InitialingArgumentNames.Exception.ToString(), exc);        // exc이름의 exception을 넘김

            // With no owner given, the dialog is attached to whichever top-level form exists at
            // this point in the run.
            if (frmParent == null)
            {
                // frmMain is null until the main form has started, for example while login is
                // still showing; that branch relies on Program.frmLogin being set.
                if (Program.frmMain != null)
                {
                    // Use frmMain as parent, Since real owner is not captured 
                    Program.frmMain.CallForm(
                        frmBasError,
                        CallingType.Dialog,
                        FrmBasError.PurposeForCalling.DisplayError.ToString(),
                        dicArgs);
                }
                else
                {
                    // Use frmLogin as parent, If real owner is not captured, since frmMain has not started yet 
                    Program.frmLogin.CallForm(
                        frmBasError,
                        CallingType.Dialog,
                        FrmBasError.PurposeForCalling.DisplayError.ToString(),
                        dicArgs);
                }
            }
            else
            {
                // Use Real Owner
                frmParent.CallForm(
                    frmBasError,
                    CallingType.Dialog,
                    FrmBasError.PurposeForCalling.DisplayError.ToString(),
                    dicArgs);
            }

            // Always returns OK, however the dialog was closed; the result of CallForm is not
            // read, so callers cannot tell how the user answered.
            return DialogResult.OK;
        }

        /// <summary>
        /// Shows the message for AppMessageCode in a standard message box and returns the user's
        /// choice. Each case reads only the args keys it needs, so args may be null for codes that
        /// take no values. Example: code "20002" with Entity "Order" and Field "Date", and a stored
        /// template "{0} lacks {1}", shows "(20002): Order lacks Date". A code with no case, or any
        /// exception, gives DialogResult.None.
        /// </summary>
        public static DialogResult FlashMessage(string AppMessageCode, Dictionary<string, object> args = null)
        {
            // Used as the caption of every box this method shows, including the file notice in the
            // catch.
            string ExecModule = "solleDor";

            // These locals are shared by all cases; each case fills only the ones it passes to
            // string.Format, so their order in the Format call, not their names, decides which
            // placeholder each one fills.
            string entity, field, format, master, detail, value, attribute, valueFrom, valueTo, associate, action, appVersion, solVersion;

            // The try covers the args lookups, the file load inside GetMessageCode and the
            // formatting, so a failure in any of them ends in the catch below, not in the caller.
            try
            {
                // There is no default case: a code with no case here shows nothing and falls
                // through to the final return of None.
                switch (AppMessageCode)   // <-------------------------- switch (AppMessageCode)
                {
                    // No args are read, and the text is shown as stored without string.Format, so
                    // any braces in it appear literally.
                    case "20001":
                        return MessageBox.Show("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20001"), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    case "20002":
                        // Indexing args throws when args is null or the key is missing, and
                        // ToString throws on a null value; each of these ends in the catch with
                        // the file notice.
                        entity  = args["Entity"].ToString();
                        field   = args["Field"].ToString();
                        // string.Format fills {0} with entity and {1} with field. Because the
                        // "(20002): " prefix is joined first, it also goes through Format; it
                        // holds only digits and punctuation, so it prints unchanged.
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20002"), entity, field), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "20003":
                        field   = args["Field"].ToString();
                        format  = args["Format"].ToString();
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20003"), field, format), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "20004":
                        master  = args["Master"].ToString();
                        detail  = args["Detail"].ToString();
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20004"), master, detail), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "20005":
                        entity  = args["Entity"].ToString();
                        value   = args["Value"].ToString();
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20005"), entity, value), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "20006":
                        entity  = args["Entity"].ToString();
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20006"), entity), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "20007":
                        entity  = args["Entity"].ToString();
                        // The "Purpose" key fills the attribute local, which goes to placeholder
                        // {1}.
                        attribute = args["Purpose"].ToString();
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20007"), entity, attribute), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "20008":
                        entity = args["Entity"].ToString();
                        attribute = args["Purpose"].ToString();
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20008"), entity, attribute), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "20009":
                        entity  = args["Entity"].ToString();
                        // This case reads the key "Association"; most other cases with an
                        // associated value read "Associate", so callers must use the exact key
                        // each code expects.
                        associate = args["Association"].ToString();
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20009"), entity, associate), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "20010":
                        return MessageBox.Show("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20010"), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "20011":
                        return MessageBox.Show("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20011"), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "20012":
                        entity  = args["Entity"].ToString();
                        // YesNo with Button2 as the default makes No the preselected answer, so
                        // pressing Enter returns DialogResult.No. 20014, 20017, 20018, 20020,
                        // 20026, 20034 and 20035 are set up the same way.
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20012"), entity), ExecModule, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                    case "20013":
                        attribute   = args["Attribute"].ToString();
                        entity      = args["Entity"].ToString();
                        // The key is "EntityVal", not "Value", though the value fills the local
                        // named value.
                        value       = args["EntityVal"].ToString();
                        valueFrom   = args["ValueFrom"].ToString();
                        valueTo     = args["ValueTo"].ToString();
                        associate   = args["Associate"].ToString();
                        // Six placeholders in this order: {0} Attribute, {1} Entity, {2}
                        // EntityVal, {3} ValueFrom, {4} ValueTo, {5} Associate.
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20013"), attribute, entity, value, valueFrom, valueTo, associate), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "20014":
                        entity      = args["Entity"].ToString();
                        valueFrom   = args["ValueFrom"].ToString();
                        valueTo     = args["ValueTo"].ToString();
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20014"), entity, valueFrom, valueTo), ExecModule, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                    case "20015":
                        field = args["Field"].ToString();
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20015"), field), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "20016":
                        return MessageBox.Show("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20016"), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "20017":
                        entity      = args["Entity"].ToString();
                        associate   = args["Associate"].ToString();
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20017"), entity, associate), ExecModule, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                    case "20018":
                        entity      = args["Entity"].ToString();
                        action      = args["Action"].ToString();
                        associate   = args["Associate"].ToString();
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20018"), entity, action, associate), ExecModule, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                    case "20019":
                        return MessageBox.Show("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20019"), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "20020":
                        entity          = args["Entity"].ToString();
                        value           = args["EntityVal"].ToString();
                        valueFrom       = args["ValueFrom"].ToString();
                        valueTo         = args["ValueTo"].ToString();
                        associate       = args["Associate"].ToString();
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20020"), entity, value, valueFrom, valueTo, associate), ExecModule, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                    case "20021":
                        entity          = args["Entity"].ToString();
                        value           = args["EntityVal"].ToString();
                        valueFrom       = args["ValueFrom"].ToString();
                        valueTo         = args["ValueTo"].ToString();
                        associate       = args["Associate"].ToString();
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20021"), entity, value, valueFrom, valueTo, associate), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "20022":
                        entity          = args["Entity"].ToString();
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20022"), entity), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "20023":
                        entity          = args["Entity"].ToString();
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20023"), entity), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "20024":
                        entity          = args["Entity"].ToString();
                        // Unlike most YesNo cases here, Button1 is the default, so Enter answers
                        // Yes; 20025 and 20033 do the same.
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20024"), entity), ExecModule, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "20025":
                        // The empty array still makes Format parse the template: a stored "{{"
                        // prints as "{", while a {0} with no value throws FormatException, which
                        // the catch reports as the file notice.
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20025"), new object[] { }), ExecModule, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    case "20026":
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20026"), new object[] { }), ExecModule, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                    case "20027":
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20027"), new object[] { }), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "20028":
                        entity = args["Entity"].ToString();
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20028"), entity), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "20029":
                        entity = args["Entity"].ToString();
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20029"), entity), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "00002":
                        // The single "RegKey" entry fills placeholder {0}.
                        string regKey = args["RegKey"].ToString();
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("00002"), regKey), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "00003":
                        // "RegKey1" fills {0} and "RegKey" fills {1}, so the value read into
                        // regKey2 comes from the key without a number.
                        string regKey1 = args["RegKey1"].ToString();
                        string regKey2 = args["RegKey"].ToString();
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("00003"), regKey1, regKey2), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "00011":
                        // Format with only a template behaves like the empty array in 20025:
                        // doubled braces collapse and any placeholder throws.
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("00011")), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "00012":
                        // The "User" key is read into the master local and fills placeholder {0}.
                        master = args["User"].ToString();
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("00012"),master), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "00019":
                        // Codes 00019 to 00029 all read the same two keys, which contain spaces:
                        // "App Version" fills {0} and "Solution Version" fills {1}.
                        appVersion = args["App Version"].ToString();
                        solVersion = args["Solution Version"].ToString();
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("00019"), appVersion, solVersion), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "00020":
                        appVersion = args["App Version"].ToString();
                        solVersion = args["Solution Version"].ToString();
                        // Unlike the other cases, this prefix has no space after the colon, so the
                        // message text follows "(00020):" directly.
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "):" + VELTEVIKMessenger.GetMessageCode("00020"), appVersion, solVersion), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "00021":
                        appVersion = args["App Version"].ToString();
                        solVersion = args["Solution Version"].ToString();
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("00021"), appVersion, solVersion), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "00022":
                        appVersion = args["App Version"].ToString();
                        solVersion = args["Solution Version"].ToString();
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("00022"), appVersion, solVersion), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "00023":
                        appVersion = args["App Version"].ToString();
                        solVersion = args["Solution Version"].ToString();
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("00023"), appVersion, solVersion), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "00024":
                        appVersion = args["App Version"].ToString();
                        solVersion = args["Solution Version"].ToString();
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("00024"), appVersion, solVersion), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "00025":
                        appVersion = args["App Version"].ToString();
                        solVersion = args["Solution Version"].ToString();
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("00025"), appVersion, solVersion), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "00026":
                        appVersion = args["App Version"].ToString();
                        solVersion = args["Solution Version"].ToString();
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("00026"), appVersion, solVersion), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "00027":
                        appVersion = args["App Version"].ToString();
                        solVersion = args["Solution Version"].ToString();
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("00027"), appVersion, solVersion), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "00028":
                        appVersion = args["App Version"].ToString();
                        solVersion = args["Solution Version"].ToString();
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("00028"), appVersion, solVersion), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "00029":
                        appVersion = args["App Version"].ToString();
                        solVersion = args["Solution Version"].ToString();
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("00029"), appVersion, solVersion), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "20030":
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20030")), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "20031":
                        entity = args["Entity"].ToString();
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20031"), entity), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "20032":
                        entity = args["Entity"].ToString();
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20032"), entity), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "20033":
                        entity = args["Entity"].ToString();
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20033"), entity), ExecModule, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "20034":
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20034")), ExecModule, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                    case "20035":
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20035")), ExecModule, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
                    case "20036":
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20036")), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    case "20037":
                        entity = args["Entity"].ToString();
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20037"), entity), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "20038":
                        entity      = args["Entity"].ToString();
                        associate   = args["Associate"].ToString();
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20038"), entity, associate), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "20039":
                        entity = args["Entity"].ToString();
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20039"), entity), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "20040":
                        entity = args["Entity"].ToString();
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20040"), entity), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "20041":
                        entity      = args["Entity"].ToString();
                        associate   = args["Associate"].ToString();
                        field       = args["Field"].ToString();
                        value       = args["Value"].ToString();
                        // Placeholders in read order: {0} Entity, {1} Associate, {2} Field, {3}
                        // Value.
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20041"), entity, associate, field, value), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "20042":
                        entity = args["Entity"].ToString();
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20042"), entity), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "20043":
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20043")), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "20044":
                        entity      = args["Entity"].ToString();
                        associate   = args["Associate"].ToString();
                        field       = args["Field"].ToString();
                        value       = args["Value"].ToString();
                        // The same four keys as 20041, but passed in a different order: {0}
                        // Entity, {1} Field, {2} Associate, {3} Value.
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20044"), entity, field, associate, value), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "20045":
                        entity  = args["Entity"].ToString();
                        value   = args["Value"].ToString();
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20045"), entity, value), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "20046":
                        field       = args["Field"].ToString();
                        value       = args["Value"].ToString();
                        attribute   = args["Attribute"].ToString();
                        // Passed as {0} Field, {1} Attribute, {2} Value, which is not the order in
                        // which they are read above.
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20046"), field, attribute, value), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    case "20047":
                        entity      = args["Entity"].ToString();
                        // Reads "Association", like 20009, not "Associate".
                        associate   = args["Association"].ToString();
                        return MessageBox.Show(string.Format("(" + AppMessageCode + "): " + VELTEVIKMessenger.GetMessageCode("20047"), entity, associate), ExecModule, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                }
                // ------------------------- switch (AppMessageCode)
            }
            catch (Exception e)
            {
                // VELTEVIKException passes without any box, and every other failure, including a
                // missing args key or an unknown code, shows the same file notice; both paths then
                // return None.
                if (!(e is VELTEVIKException))
                    MessageBox.Show("messages.xml file corrupted or missing.", ExecModule, MessageBoxButtons.OK);
            }

            // Reached after any caught exception, or when the code matched no case and no box was
            // shown; callers get None and cannot tell these two paths apart.
            return DialogResult.None;
        }
        #endregion  // <--------------------------------  end methods *******************

    }  // class VELTEVIKMessenger

}
