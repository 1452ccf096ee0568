namespace evvoDor {
    using System;
    
    
    public partial class nordetraCompany : global::System.Data.DataSet {
        
        /// <summary>
        ///Clone the DataSet, including the strongly typed tables but without bothering to copy the data.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataSet Clone() {
            nordetraCompany cln = ((nordetraCompany)(base.Clone()));
            cln.InitVars();
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected override bool ShouldSerializeTables() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected override bool ShouldSerializeRelations() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
            if ((this.DetermineSchemaSerializationMode(reader) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                this.Reset();
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXml(reader);
                if ((ds.Tables["TCmnDatatype"] != null)) {
                    base.Tables.Add(new TCmnDatatypeDataTable(ds.Tables["TCmnDatatype"]));
                }
                if ((ds.Tables["TDmsFldrDoctype"] != null)) {
                    base.Tables.Add(new TDmsFldrDoctypeDataTable(ds.Tables["TDmsFldrDoctype"]));
                }
                if ((ds.Tables["TCmnDmn"] != null)) {
                    base.Tables.Add(new TCmnDmnDataTable(ds.Tables["TCmnDmn"]));
                }
                if ((ds.Tables["TCmnDmnval"] != null)) {
                    base.Tables.Add(new TCmnDmnvalDataTable(ds.Tables["TCmnDmnval"]));
                }
                if ((ds.Tables["TDmsAtr"] != null)) {
                    base.Tables.Add(new TDmsAtrDataTable(ds.Tables["TDmsAtr"]));
                }
                if ((ds.Tables["TDmsDocAtr"] != null)) {
                    base.Tables.Add(new TDmsDocAtrDataTable(ds.Tables["TDmsDocAtr"]));
                }
                if ((ds.Tables["TDmsDocAtrValChar"] != null)) {
                    base.Tables.Add(new TDmsDocAtrValCharDataTable(ds.Tables["TDmsDocAtrValChar"]));
                }
                if ((ds.Tables["TDmsDocAtrValDtti"] != null)) {
                    base.Tables.Add(new TDmsDocAtrValDttiDataTable(ds.Tables["TDmsDocAtrValDtti"]));
                }
                if ((ds.Tables["TDmsDocAtrValNum"] != null)) {
                    base.Tables.Add(new TDmsDocAtrValNumDataTable(ds.Tables["TDmsDocAtrValNum"]));
                }
                if ((ds.Tables["TDmsDocAtrValStr"] != null)) {
                    base.Tables.Add(new TDmsDocAtrValStrDataTable(ds.Tables["TDmsDocAtrValStr"]));
                }
                if ((ds.Tables["TDmsDoctype"] != null)) {
                    base.Tables.Add(new TDmsDoctypeDataTable(ds.Tables["TDmsDoctype"]));
                }
                if ((ds.Tables["TDmsDoctypeAtr"] != null)) {
                    base.Tables.Add(new TDmsDoctypeAtrDataTable(ds.Tables["TDmsDoctypeAtr"]));
                }
                if ((ds.Tables["OIT_Folder"] != null)) {
                    base.Tables.Add(new OIT_FolderDataTable(ds.Tables["OIT_Folder"]));
                }
                if ((ds.Tables["OIT_File"] != null)) {
                    base.Tables.Add(new OIT_FileDataTable(ds.Tables["OIT_File"]));
                }
                if ((ds.Tables["OIT_Folder_File_Keywords"] != null)) {
                    base.Tables.Add(new OIT_Folder_File_KeywordsDataTable(ds.Tables["OIT_Folder_File_Keywords"]));
                }
                if ((ds.Tables["OIT_Keyword"] != null)) {
                    base.Tables.Add(new OIT_KeywordDataTable(ds.Tables["OIT_Keyword"]));
                }
                if ((ds.Tables["OIT_KeywordCategory"] != null)) {
                    base.Tables.Add(new OIT_KeywordCategoryDataTable(ds.Tables["OIT_KeywordCategory"]));
                }
                if ((ds.Tables["OIT_Icon"] != null)) {
                    base.Tables.Add(new OIT_IconDataTable(ds.Tables["OIT_Icon"]));
                }
                if ((ds.Tables["TDmsDoctypeArch"] != null)) {
                    base.Tables.Add(new TDmsDoctypeArchDataTable(ds.Tables["TDmsDoctypeArch"]));
                }
                if ((ds.Tables["OIT_FolderLive"] != null)) {
                    base.Tables.Add(new OIT_FolderLiveDataTable(ds.Tables["OIT_FolderLive"]));
                }
                if ((ds.Tables["OIT_FolderDeleted"] != null)) {
                    base.Tables.Add(new OIT_FolderDeletedDataTable(ds.Tables["OIT_FolderDeleted"]));
                }
                if ((ds.Tables["OIT_FolderRecycled"] != null)) {
                    base.Tables.Add(new OIT_FolderRecycledDataTable(ds.Tables["OIT_FolderRecycled"]));
                }
                if ((ds.Tables["OIT_FolderArchived"] != null)) {
                    base.Tables.Add(new OIT_FolderArchivedDataTable(ds.Tables["OIT_FolderArchived"]));
                }
                if ((ds.Tables["OIT_FileLive"] != null)) {
                    base.Tables.Add(new OIT_FileLiveDataTable(ds.Tables["OIT_FileLive"]));
                }
                if ((ds.Tables["OIT_FileDeleted"] != null)) {
                    base.Tables.Add(new OIT_FileDeletedDataTable(ds.Tables["OIT_FileDeleted"]));
                }
                if ((ds.Tables["OIT_FileRecycled"] != null)) {
                    base.Tables.Add(new OIT_FileRecycledDataTable(ds.Tables["OIT_FileRecycled"]));
                }
                if ((ds.Tables["OIT_FileArchived"] != null)) {
                    base.Tables.Add(new OIT_FileArchivedDataTable(ds.Tables["OIT_FileArchived"]));
                }
                if ((ds.Tables["oit_FileForArchive"] != null)) {
                    base.Tables.Add(new oit_FileForArchiveDataTable(ds.Tables["oit_FileForArchive"]));
                }
                if ((ds.Tables["oit_FolderForArchive"] != null)) {
                    base.Tables.Add(new oit_FolderForArchiveDataTable(ds.Tables["oit_FolderForArchive"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                this.ReadXml(reader);
                this.InitVars();
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.InitVars(true);
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars(bool initTable) {
            this.tableTCmnDatatype = ((TCmnDatatypeDataTable)(base.Tables["TCmnDatatype"]));
            if ((initTable == true)) {
                if ((this.tableTCmnDatatype != null)) {
                    this.tableTCmnDatatype.InitVars();
                }
            }
            this.tableTDmsFldrDoctype = ((TDmsFldrDoctypeDataTable)(base.Tables["TDmsFldrDoctype"]));
            if ((initTable == true)) {
                if ((this.tableTDmsFldrDoctype != null)) {
                    this.tableTDmsFldrDoctype.InitVars();
                }
            }
            this.tableTCmnDmn = ((TCmnDmnDataTable)(base.Tables["TCmnDmn"]));
            if ((initTable == true)) {
                if ((this.tableTCmnDmn != null)) {
                    this.tableTCmnDmn.InitVars();
                }
            }
            this.tableTCmnDmnval = ((TCmnDmnvalDataTable)(base.Tables["TCmnDmnval"]));
            if ((initTable == true)) {
                if ((this.tableTCmnDmnval != null)) {
                    this.tableTCmnDmnval.InitVars();
                }
            }
            this.tableTDmsAtr = ((TDmsAtrDataTable)(base.Tables["TDmsAtr"]));
            if ((initTable == true)) {
                if ((this.tableTDmsAtr != null)) {
                    this.tableTDmsAtr.InitVars();
                }
            }
            this.tableTDmsDocAtr = ((TDmsDocAtrDataTable)(base.Tables["TDmsDocAtr"]));
            if ((initTable == true)) {
                if ((this.tableTDmsDocAtr != null)) {
                    this.tableTDmsDocAtr.InitVars();
                }
            }
            this.tableTDmsDocAtrValChar = ((TDmsDocAtrValCharDataTable)(base.Tables["TDmsDocAtrValChar"]));
            if ((initTable == true)) {
                if ((this.tableTDmsDocAtrValChar != null)) {
                    this.tableTDmsDocAtrValChar.InitVars();
                }
            }
            this.tableTDmsDocAtrValDtti = ((TDmsDocAtrValDttiDataTable)(base.Tables["TDmsDocAtrValDtti"]));
            if ((initTable == true)) {
                if ((this.tableTDmsDocAtrValDtti != null)) {
                    this.tableTDmsDocAtrValDtti.InitVars();
                }
            }
            this.tableTDmsDocAtrValNum = ((TDmsDocAtrValNumDataTable)(base.Tables["TDmsDocAtrValNum"]));
            if ((initTable == true)) {
                if ((this.tableTDmsDocAtrValNum != null)) {
                    this.tableTDmsDocAtrValNum.InitVars();
                }
            }
            this.tableTDmsDocAtrValStr = ((TDmsDocAtrValStrDataTable)(base.Tables["TDmsDocAtrValStr"]));
            if ((initTable == true)) {
                if ((this.tableTDmsDocAtrValStr != null)) {
                    this.tableTDmsDocAtrValStr.InitVars();
                }
            }
            this.tableTDmsDoctype = ((TDmsDoctypeDataTable)(base.Tables["TDmsDoctype"]));
            if ((initTable == true)) {
                if ((this.tableTDmsDoctype != null)) {
                    this.tableTDmsDoctype.InitVars();
                }
            }
            this.tableTDmsDoctypeAtr = ((TDmsDoctypeAtrDataTable)(base.Tables["TDmsDoctypeAtr"]));
            if ((initTable == true)) {
                if ((this.tableTDmsDoctypeAtr != null)) {
                    this.tableTDmsDoctypeAtr.InitVars();
                }
            }
            this.tableOIT_Folder = ((OIT_FolderDataTable)(base.Tables["OIT_Folder"]));
            if ((initTable == true)) {
                if ((this.tableOIT_Folder != null)) {
                    this.tableOIT_Folder.InitVars();
                }
            }
            this.tableOIT_File = ((OIT_FileDataTable)(base.Tables["OIT_File"]));
            if ((initTable == true)) {
                if ((this.tableOIT_File != null)) {
                    this.tableOIT_File.InitVars();
                }
            }
            this.tableOIT_Folder_File_Keywords = ((OIT_Folder_File_KeywordsDataTable)(base.Tables["OIT_Folder_File_Keywords"]));
            if ((initTable == true)) {
                if ((this.tableOIT_Folder_File_Keywords != null)) {
                    this.tableOIT_Folder_File_Keywords.InitVars();
                }
            }
            this.tableOIT_Keyword = ((OIT_KeywordDataTable)(base.Tables["OIT_Keyword"]));
            if ((initTable == true)) {
                if ((this.tableOIT_Keyword != null)) {
                    this.tableOIT_Keyword.InitVars();
                }
            }
            this.tableOIT_KeywordCategory = ((OIT_KeywordCategoryDataTable)(base.Tables["OIT_KeywordCategory"]));
            if ((initTable == true)) {
                if ((this.tableOIT_KeywordCategory != null)) {
                    this.tableOIT_KeywordCategory.InitVars();
                }
            }
            this.tableOIT_Icon = ((OIT_IconDataTable)(base.Tables["OIT_Icon"]));
            if ((initTable == true)) {
                if ((this.tableOIT_Icon != null)) {
                    this.tableOIT_Icon.InitVars();
                }
            }
            this.tableTDmsDoctypeArch = ((TDmsDoctypeArchDataTable)(base.Tables["TDmsDoctypeArch"]));
            if ((initTable == true)) {
                if ((this.tableTDmsDoctypeArch != null)) {
                    this.tableTDmsDoctypeArch.InitVars();
                }
            }
            this.tableOIT_FolderLive = ((OIT_FolderLiveDataTable)(base.Tables["OIT_FolderLive"]));
            if ((initTable == true)) {
                if ((this.tableOIT_FolderLive != null)) {
                    this.tableOIT_FolderLive.InitVars();
                }
            }
            this.tableOIT_FolderDeleted = ((OIT_FolderDeletedDataTable)(base.Tables["OIT_FolderDeleted"]));
            if ((initTable == true)) {
                if ((this.tableOIT_FolderDeleted != null)) {
                    this.tableOIT_FolderDeleted.InitVars();
                }
            }
            this.tableOIT_FolderRecycled = ((OIT_FolderRecycledDataTable)(base.Tables["OIT_FolderRecycled"]));
            if ((initTable == true)) {
                if ((this.tableOIT_FolderRecycled != null)) {
                    this.tableOIT_FolderRecycled.InitVars();
                }
            }
            this.tableOIT_FolderArchived = ((OIT_FolderArchivedDataTable)(base.Tables["OIT_FolderArchived"]));
            if ((initTable == true)) {
                if ((this.tableOIT_FolderArchived != null)) {
                    this.tableOIT_FolderArchived.InitVars();
                }
            }
            this.tableOIT_FileLive = ((OIT_FileLiveDataTable)(base.Tables["OIT_FileLive"]));
            if ((initTable == true)) {
                if ((this.tableOIT_FileLive != null)) {
                    this.tableOIT_FileLive.InitVars();
                }
            }
            this.tableOIT_FileDeleted = ((OIT_FileDeletedDataTable)(base.Tables["OIT_FileDeleted"]));
            if ((initTable == true)) {
                if ((this.tableOIT_FileDeleted != null)) {
                    this.tableOIT_FileDeleted.InitVars();
                }
            }
            this.tableOIT_FileRecycled = ((OIT_FileRecycledDataTable)(base.Tables["OIT_FileRecycled"]));
            if ((initTable == true)) {
                if ((this.tableOIT_FileRecycled != null)) {
                    this.tableOIT_FileRecycled.InitVars();
                }
            }
            this.tableOIT_FileArchived = ((OIT_FileArchivedDataTable)(base.Tables["OIT_FileArchived"]));
            if ((initTable == true)) {
                if ((this.tableOIT_FileArchived != null)) {
                    this.tableOIT_FileArchived.InitVars();
                }
            }
            this.tableoit_FileForArchive = ((oit_FileForArchiveDataTable)(base.Tables["oit_FileForArchive"]));
            if ((initTable == true)) {
                if ((this.tableoit_FileForArchive != null)) {
                    this.tableoit_FileForArchive.InitVars();
                }
            }
            this.tableoit_FolderForArchive = ((oit_FolderForArchiveDataTable)(base.Tables["oit_FolderForArchive"]));
            if ((initTable == true)) {
                if ((this.tableoit_FolderForArchive != null)) {
                    this.tableoit_FolderForArchive.InitVars();
                }
            }
            this.relationFolders_associated_with_this_DocumentType = this.Relations["Folders associated with this DocumentType"];
            this.relationDatatype_of_this_Domain = this.Relations["Datatype of this Domain"];
            this.relationDatatype_of_this_Value = this.Relations["Datatype of this Value"];
            this.relationList_of_values_of_this_Domain = this.Relations["List of values of this Domain"];
            this.relationDatatype_of_this_Attribute = this.Relations["Datatype of this Attribute"];
            this.relationDomain_associated_with_this_Attribute = this.Relations["Domain associated with this Attribute"];
            this.relationFiles_referring_this_Attribute = this.Relations["Files referring this Attribute"];
            this.relationBoolean_Value_associated_with_this_Attribute = this.Relations["Boolean Value associated with this Attribute"];
            this.relationDateTime_Value_associated_with_the_Attribute = this.Relations["DateTime Value associated with the Attribute"];
            this.relationNumeric_Value_associated_with_the_Attribute = this.Relations["Numeric Value associated with the Attribute"];
            this.relationString_Value_associated_with_the_Attribute = this.Relations["String Value associated with the Attribute"];
            this.relationAttributes_of_this_DocumentType = this.Relations["Attributes of this DocumentType"];
            this.relationDocumentTypes_referring_this_Attribute = this.Relations["DocumentTypes referring this Attribute"];
            this.relationFK__OIT_Folde__Folde__3C69FB99 = this.Relations["FK__OIT_Folde__Folde__3C69FB99"];
            this.relationFK__OIT_Folde__Old_P__3B75D760 = this.Relations["FK__OIT_Folde__Old_P__3B75D760"];
            this.relationDocumentTypes_associated_with_this_Folder = this.Relations["DocumentTypes associated with this Folder"];
            this.relationFK__OIT_File__Copy_o__3F466844 = this.Relations["FK__OIT_File__Copy_o__3F466844"];
            this.relationAttributes_of_this_File = this.Relations["Attributes of this File"];
            this.relationFK__OIT_File__Folder__412EB0B6 = this.Relations["FK__OIT_File__Folder__412EB0B6"];
            this.relationFK__OIT_File__Old_Fo__403A8C7D = this.Relations["FK__OIT_File__Old_Fo__403A8C7D"];
            this.relationFK_OIT_File_TDmsDoctype = this.Relations["FK_OIT_File_TDmsDoctype"];
            this.relationFK__OIT_Folde__File___440B1D61 = this.Relations["FK__OIT_Folde__File___440B1D61"];
            this.relationFK__OIT_Folde__Folde__4316F928 = this.Relations["FK__OIT_Folde__Folde__4316F928"];
            this.relationFK__OIT_Folde__Keywo__4222D4EF = this.Relations["FK__OIT_Folde__Keywo__4222D4EF"];
            this.relationFK__OIT_Keywo__Keywo__3E52440B = this.Relations["FK__OIT_Keywo__Keywo__3E52440B"];
            this.relationFK__OIT_Icon__Parent__398D8EEE = this.Relations["FK__OIT_Icon__Parent__398D8EEE"];
            this.relationFK__OIT_Folde__Icon___3A81B327 = this.Relations["FK__OIT_Folde__Icon___3A81B327"];
            this.relationFK_OIT_FolderLive_001 = this.Relations["FK_OIT_FolderLive_001"];
            this.relationFK_OIT_FolderDeleted_001 = this.Relations["FK_OIT_FolderDeleted_001"];
            this.relationFK_OIT_FolderRecycled_001 = this.Relations["FK_OIT_FolderRecycled_001"];
            this.relationFK_OIT_FolderArchived_001 = this.Relations["FK_OIT_FolderArchived_001"];
            this.relationFK_OIT_FileLive_001 = this.Relations["FK_OIT_FileLive_001"];
            this.relationFK_OIT_FileDeleted_001 = this.Relations["FK_OIT_FileDeleted_001"];
            this.relationFK_OIT_FileRecycled_001 = this.Relations["FK_OIT_FileRecycled_001"];
            this.relationFK_OIT_FileArchived_001 = this.Relations["FK_OIT_FileArchived_001"];
            this.relationFK_oit_FileForArchive_001 = this.Relations["FK_oit_FileForArchive_001"];
            this.relationFK_oit_FolderForArchive_001 = this.Relations["FK_oit_FolderForArchive_001"];
        }
    }
}

#pragma warning restore 1591
