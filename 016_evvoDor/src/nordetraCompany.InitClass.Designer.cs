namespace evvoDor {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("nordetraCompany")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class nordetraCompany : global::System.Data.DataSet {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            this.DataSetName = "nordetraCompany";
            this.Prefix = "";
            this.Namespace = "http://company.example/nordetraCompany.xsd";
            this.EnforceConstraints = false;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableTCmnDatatype = new TCmnDatatypeDataTable();
            base.Tables.Add(this.tableTCmnDatatype);
            this.tableTDmsFldrDoctype = new TDmsFldrDoctypeDataTable();
            base.Tables.Add(this.tableTDmsFldrDoctype);
            this.tableTCmnDmn = new TCmnDmnDataTable();
            base.Tables.Add(this.tableTCmnDmn);
            this.tableTCmnDmnval = new TCmnDmnvalDataTable();
            base.Tables.Add(this.tableTCmnDmnval);
            this.tableTDmsAtr = new TDmsAtrDataTable();
            base.Tables.Add(this.tableTDmsAtr);
            this.tableTDmsDocAtr = new TDmsDocAtrDataTable();
            base.Tables.Add(this.tableTDmsDocAtr);
            this.tableTDmsDocAtrValChar = new TDmsDocAtrValCharDataTable();
            base.Tables.Add(this.tableTDmsDocAtrValChar);
            this.tableTDmsDocAtrValDtti = new TDmsDocAtrValDttiDataTable();
            base.Tables.Add(this.tableTDmsDocAtrValDtti);
            this.tableTDmsDocAtrValNum = new TDmsDocAtrValNumDataTable();
            base.Tables.Add(this.tableTDmsDocAtrValNum);
            this.tableTDmsDocAtrValStr = new TDmsDocAtrValStrDataTable();
            base.Tables.Add(this.tableTDmsDocAtrValStr);
            this.tableTDmsDoctype = new TDmsDoctypeDataTable();
            base.Tables.Add(this.tableTDmsDoctype);
            this.tableTDmsDoctypeAtr = new TDmsDoctypeAtrDataTable();
            base.Tables.Add(this.tableTDmsDoctypeAtr);
            this.tableOIT_Folder = new OIT_FolderDataTable();
            base.Tables.Add(this.tableOIT_Folder);
            this.tableOIT_File = new OIT_FileDataTable();
            base.Tables.Add(this.tableOIT_File);
            this.tableOIT_Folder_File_Keywords = new OIT_Folder_File_KeywordsDataTable();
            base.Tables.Add(this.tableOIT_Folder_File_Keywords);
            this.tableOIT_Keyword = new OIT_KeywordDataTable();
            base.Tables.Add(this.tableOIT_Keyword);
            this.tableOIT_KeywordCategory = new OIT_KeywordCategoryDataTable();
            base.Tables.Add(this.tableOIT_KeywordCategory);
            this.tableOIT_Icon = new OIT_IconDataTable();
            base.Tables.Add(this.tableOIT_Icon);
            this.tableTDmsDoctypeArch = new TDmsDoctypeArchDataTable();
            base.Tables.Add(this.tableTDmsDoctypeArch);
            this.tableOIT_FolderLive = new OIT_FolderLiveDataTable();
            base.Tables.Add(this.tableOIT_FolderLive);
            this.tableOIT_FolderDeleted = new OIT_FolderDeletedDataTable();
            base.Tables.Add(this.tableOIT_FolderDeleted);
            this.tableOIT_FolderRecycled = new OIT_FolderRecycledDataTable();
            base.Tables.Add(this.tableOIT_FolderRecycled);
            this.tableOIT_FolderArchived = new OIT_FolderArchivedDataTable();
            base.Tables.Add(this.tableOIT_FolderArchived);
            this.tableOIT_FileLive = new OIT_FileLiveDataTable();
            base.Tables.Add(this.tableOIT_FileLive);
            this.tableOIT_FileDeleted = new OIT_FileDeletedDataTable();
            base.Tables.Add(this.tableOIT_FileDeleted);
            this.tableOIT_FileRecycled = new OIT_FileRecycledDataTable();
            base.Tables.Add(this.tableOIT_FileRecycled);
            this.tableOIT_FileArchived = new OIT_FileArchivedDataTable();
            base.Tables.Add(this.tableOIT_FileArchived);
            this.tableoit_FileForArchive = new oit_FileForArchiveDataTable();
            base.Tables.Add(this.tableoit_FileForArchive);
            this.tableoit_FolderForArchive = new oit_FolderForArchiveDataTable();
            base.Tables.Add(this.tableoit_FolderForArchive);
            this.relationFolders_associated_with_this_DocumentType = new global::System.Data.DataRelation("Folders associated with this DocumentType", new global::System.Data.DataColumn[] {
                        this.tableTDmsDoctype.Doctype_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableTDmsFldrDoctype.Doctype_idColumn}, false);
            this.Relations.Add(this.relationFolders_associated_with_this_DocumentType);
            this.relationDatatype_of_this_Domain = new global::System.Data.DataRelation("Datatype of this Domain", new global::System.Data.DataColumn[] {
                        this.tableTCmnDatatype.Datatype_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableTCmnDmn.Datatype_idColumn}, false);
            this.Relations.Add(this.relationDatatype_of_this_Domain);
            this.relationDatatype_of_this_Value = new global::System.Data.DataRelation("Datatype of this Value", new global::System.Data.DataColumn[] {
                        this.tableTCmnDatatype.Datatype_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableTCmnDmnval.Datatype_idColumn}, false);
            this.Relations.Add(this.relationDatatype_of_this_Value);
            this.relationList_of_values_of_this_Domain = new global::System.Data.DataRelation("List of values of this Domain", new global::System.Data.DataColumn[] {
                        this.tableTCmnDmn.Dmn_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableTCmnDmnval.Dmn_idColumn}, false);
            this.Relations.Add(this.relationList_of_values_of_this_Domain);
            this.relationDatatype_of_this_Attribute = new global::System.Data.DataRelation("Datatype of this Attribute", new global::System.Data.DataColumn[] {
                        this.tableTCmnDatatype.Datatype_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableTDmsAtr.Datatype_idColumn}, false);
            this.Relations.Add(this.relationDatatype_of_this_Attribute);
            this.relationDomain_associated_with_this_Attribute = new global::System.Data.DataRelation("Domain associated with this Attribute", new global::System.Data.DataColumn[] {
                        this.tableTCmnDmn.Dmn_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableTDmsAtr.Dmn_idColumn}, false);
            this.Relations.Add(this.relationDomain_associated_with_this_Attribute);
            this.relationFiles_referring_this_Attribute = new global::System.Data.DataRelation("Files referring this Attribute", new global::System.Data.DataColumn[] {
                        this.tableTDmsAtr.Atr_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableTDmsDocAtr.Atr_idColumn}, false);
            this.Relations.Add(this.relationFiles_referring_this_Attribute);
            this.relationBoolean_Value_associated_with_this_Attribute = new global::System.Data.DataRelation("Boolean Value associated with this Attribute", new global::System.Data.DataColumn[] {
                        this.tableTDmsDocAtr.DocAtr_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableTDmsDocAtrValChar.DocAtr_idColumn}, false);
            this.Relations.Add(this.relationBoolean_Value_associated_with_this_Attribute);
            this.relationDateTime_Value_associated_with_the_Attribute = new global::System.Data.DataRelation("DateTime Value associated with the Attribute", new global::System.Data.DataColumn[] {
                        this.tableTDmsDocAtr.DocAtr_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableTDmsDocAtrValDtti.DocAtr_idColumn}, false);
            this.Relations.Add(this.relationDateTime_Value_associated_with_the_Attribute);
            this.relationNumeric_Value_associated_with_the_Attribute = new global::System.Data.DataRelation("Numeric Value associated with the Attribute", new global::System.Data.DataColumn[] {
                        this.tableTDmsDocAtr.DocAtr_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableTDmsDocAtrValNum.DocAtr_idColumn}, false);
            this.Relations.Add(this.relationNumeric_Value_associated_with_the_Attribute);
            this.relationString_Value_associated_with_the_Attribute = new global::System.Data.DataRelation("String Value associated with the Attribute", new global::System.Data.DataColumn[] {
                        this.tableTDmsDocAtr.DocAtr_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableTDmsDocAtrValStr.DocAtr_idColumn}, false);
            this.Relations.Add(this.relationString_Value_associated_with_the_Attribute);
            this.relationAttributes_of_this_DocumentType = new global::System.Data.DataRelation("Attributes of this DocumentType", new global::System.Data.DataColumn[] {
                        this.tableTDmsDoctype.Doctype_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableTDmsDoctypeAtr.Doctype_idColumn}, false);
            this.Relations.Add(this.relationAttributes_of_this_DocumentType);
            this.relationDocumentTypes_referring_this_Attribute = new global::System.Data.DataRelation("DocumentTypes referring this Attribute", new global::System.Data.DataColumn[] {
                        this.tableTDmsAtr.Atr_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableTDmsDoctypeAtr.Atr_idColumn}, false);
            this.Relations.Add(this.relationDocumentTypes_referring_this_Attribute);
            this.relationFK__OIT_Folde__Folde__3C69FB99 = new global::System.Data.DataRelation("FK__OIT_Folde__Folde__3C69FB99", new global::System.Data.DataColumn[] {
                        this.tableOIT_Folder.Rec_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableOIT_Folder.Folder_ParentColumn}, false);
            this.Relations.Add(this.relationFK__OIT_Folde__Folde__3C69FB99);
            this.relationFK__OIT_Folde__Old_P__3B75D760 = new global::System.Data.DataRelation("FK__OIT_Folde__Old_P__3B75D760", new global::System.Data.DataColumn[] {
                        this.tableOIT_Folder.Rec_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableOIT_Folder.Old_Parent_FolderColumn}, false);
            this.Relations.Add(this.relationFK__OIT_Folde__Old_P__3B75D760);
            this.relationDocumentTypes_associated_with_this_Folder = new global::System.Data.DataRelation("DocumentTypes associated with this Folder", new global::System.Data.DataColumn[] {
                        this.tableOIT_Folder.Rec_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableTDmsFldrDoctype.Rec_idColumn}, false);
            this.Relations.Add(this.relationDocumentTypes_associated_with_this_Folder);
            this.relationFK__OIT_File__Copy_o__3F466844 = new global::System.Data.DataRelation("FK__OIT_File__Copy_o__3F466844", new global::System.Data.DataColumn[] {
                        this.tableOIT_File.Rec_IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableOIT_File.Copy_of_File_Rec_IDColumn}, false);
            this.Relations.Add(this.relationFK__OIT_File__Copy_o__3F466844);
            this.relationAttributes_of_this_File = new global::System.Data.DataRelation("Attributes of this File", new global::System.Data.DataColumn[] {
                        this.tableOIT_File.Rec_IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableTDmsDocAtr.Rec_idColumn}, false);
            this.Relations.Add(this.relationAttributes_of_this_File);
            this.relationFK__OIT_File__Folder__412EB0B6 = new global::System.Data.DataRelation("FK__OIT_File__Folder__412EB0B6", new global::System.Data.DataColumn[] {
                        this.tableOIT_Folder.Rec_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableOIT_File.Folder_Rec_IDColumn}, false);
            this.Relations.Add(this.relationFK__OIT_File__Folder__412EB0B6);
            this.relationFK__OIT_File__Old_Fo__403A8C7D = new global::System.Data.DataRelation("FK__OIT_File__Old_Fo__403A8C7D", new global::System.Data.DataColumn[] {
                        this.tableOIT_Folder.Rec_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableOIT_File.Old_Folder_Rec_IDColumn}, false);
            this.Relations.Add(this.relationFK__OIT_File__Old_Fo__403A8C7D);
            this.relationFK_OIT_File_TDmsDoctype = new global::System.Data.DataRelation("FK_OIT_File_TDmsDoctype", new global::System.Data.DataColumn[] {
                        this.tableTDmsDoctype.Doctype_idColumn}, new global::System.Data.DataColumn[] {
                        this.tableOIT_File.Doctype_idColumn}, false);
            this.Relations.Add(this.relationFK_OIT_File_TDmsDoctype);
            this.relationFK__OIT_Folde__File___440B1D61 = new global::System.Data.DataRelation("FK__OIT_Folde__File___440B1D61", new global::System.Data.DataColumn[] {
                        this.tableOIT_File.Rec_IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableOIT_Folder_File_Keywords.File_Rec_IdColumn}, false);
            this.Relations.Add(this.relationFK__OIT_Folde__File___440B1D61);
            this.relationFK__OIT_Folde__Folde__4316F928 = new global::System.Data.DataRelation("FK__OIT_Folde__Folde__4316F928", new global::System.Data.DataColumn[] {
                        this.tableOIT_Folder.Rec_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableOIT_Folder_File_Keywords.Folder_Rec_IdColumn}, false);
            this.Relations.Add(this.relationFK__OIT_Folde__Folde__4316F928);
            this.relationFK__OIT_Folde__Keywo__4222D4EF = new global::System.Data.DataRelation("FK__OIT_Folde__Keywo__4222D4EF", new global::System.Data.DataColumn[] {
                        this.tableOIT_Keyword.Rec_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableOIT_Folder_File_Keywords.Keyword_Rec_IDColumn}, false);
            this.Relations.Add(this.relationFK__OIT_Folde__Keywo__4222D4EF);
            this.relationFK__OIT_Keywo__Keywo__3E52440B = new global::System.Data.DataRelation("FK__OIT_Keywo__Keywo__3E52440B", new global::System.Data.DataColumn[] {
                        this.tableOIT_KeywordCategory.Rec_IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableOIT_Keyword.Keyword_Category_Rec_IdColumn}, false);
            this.Relations.Add(this.relationFK__OIT_Keywo__Keywo__3E52440B);
            this.relationFK__OIT_Icon__Parent__398D8EEE = new global::System.Data.DataRelation("FK__OIT_Icon__Parent__398D8EEE", new global::System.Data.DataColumn[] {
                        this.tableOIT_Icon.Rec_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableOIT_Icon.Parent_Icon_Rec_IDColumn}, false);
            this.Relations.Add(this.relationFK__OIT_Icon__Parent__398D8EEE);
            this.relationFK__OIT_Folde__Icon___3A81B327 = new global::System.Data.DataRelation("FK__OIT_Folde__Icon___3A81B327", new global::System.Data.DataColumn[] {
                        this.tableOIT_Icon.Rec_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableOIT_Folder.Icon_Rec_idColumn}, false);
            this.Relations.Add(this.relationFK__OIT_Folde__Icon___3A81B327);
            this.relationFK_OIT_FolderLive_001 = new global::System.Data.DataRelation("FK_OIT_FolderLive_001", new global::System.Data.DataColumn[] {
                        this.tableOIT_Folder.Rec_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableOIT_FolderLive.Rec_IDColumn}, false);
            this.Relations.Add(this.relationFK_OIT_FolderLive_001);
            this.relationFK_OIT_FolderDeleted_001 = new global::System.Data.DataRelation("FK_OIT_FolderDeleted_001", new global::System.Data.DataColumn[] {
                        this.tableOIT_Folder.Rec_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableOIT_FolderDeleted.Rec_IDColumn}, false);
            this.Relations.Add(this.relationFK_OIT_FolderDeleted_001);
            this.relationFK_OIT_FolderRecycled_001 = new global::System.Data.DataRelation("FK_OIT_FolderRecycled_001", new global::System.Data.DataColumn[] {
                        this.tableOIT_Folder.Rec_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableOIT_FolderRecycled.Rec_IDColumn}, false);
            this.Relations.Add(this.relationFK_OIT_FolderRecycled_001);
            this.relationFK_OIT_FolderArchived_001 = new global::System.Data.DataRelation("FK_OIT_FolderArchived_001", new global::System.Data.DataColumn[] {
                        this.tableOIT_Folder.Rec_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableOIT_FolderArchived.Rec_IDColumn}, false);
            this.Relations.Add(this.relationFK_OIT_FolderArchived_001);
            this.relationFK_OIT_FileLive_001 = new global::System.Data.DataRelation("FK_OIT_FileLive_001", new global::System.Data.DataColumn[] {
                        this.tableOIT_File.Rec_IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableOIT_FileLive.Rec_IdColumn}, false);
            this.Relations.Add(this.relationFK_OIT_FileLive_001);
            this.relationFK_OIT_FileDeleted_001 = new global::System.Data.DataRelation("FK_OIT_FileDeleted_001", new global::System.Data.DataColumn[] {
                        this.tableOIT_File.Rec_IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableOIT_FileDeleted.Rec_IdColumn}, false);
            this.Relations.Add(this.relationFK_OIT_FileDeleted_001);
            this.relationFK_OIT_FileRecycled_001 = new global::System.Data.DataRelation("FK_OIT_FileRecycled_001", new global::System.Data.DataColumn[] {
                        this.tableOIT_File.Rec_IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableOIT_FileRecycled.Rec_IdColumn}, false);
            this.Relations.Add(this.relationFK_OIT_FileRecycled_001);
            this.relationFK_OIT_FileArchived_001 = new global::System.Data.DataRelation("FK_OIT_FileArchived_001", new global::System.Data.DataColumn[] {
                        this.tableOIT_File.Rec_IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableOIT_FileArchived.Rec_IdColumn}, false);
            this.Relations.Add(this.relationFK_OIT_FileArchived_001);
            this.relationFK_oit_FileForArchive_001 = new global::System.Data.DataRelation("FK_oit_FileForArchive_001", new global::System.Data.DataColumn[] {
                        this.tableOIT_File.Rec_IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableoit_FileForArchive.File_Rec_IdColumn}, false);
            this.Relations.Add(this.relationFK_oit_FileForArchive_001);
            this.relationFK_oit_FolderForArchive_001 = new global::System.Data.DataRelation("FK_oit_FolderForArchive_001", new global::System.Data.DataColumn[] {
                        this.tableOIT_Folder.Rec_IDColumn}, new global::System.Data.DataColumn[] {
                        this.tableoit_FolderForArchive.Folder_Rec_IDColumn}, false);
            this.Relations.Add(this.relationFK_oit_FolderForArchive_001);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private bool ShouldSerializeTCmnDatatype() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private bool ShouldSerializeTDmsFldrDoctype() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private bool ShouldSerializeTCmnDmn() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private bool ShouldSerializeTCmnDmnval() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private bool ShouldSerializeTDmsAtr() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private bool ShouldSerializeTDmsDocAtr() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private bool ShouldSerializeTDmsDocAtrValChar() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private bool ShouldSerializeTDmsDocAtrValDtti() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private bool ShouldSerializeTDmsDocAtrValNum() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private bool ShouldSerializeTDmsDocAtrValStr() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private bool ShouldSerializeTDmsDoctype() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private bool ShouldSerializeTDmsDoctypeAtr() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private bool ShouldSerializeOIT_Folder() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private bool ShouldSerializeOIT_File() {
            return false;
        }
    }
}
