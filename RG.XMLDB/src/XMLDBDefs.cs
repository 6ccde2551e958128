using System;

namespace RG.XMLDB
{
	/// <summary>
	/// The class defines names of const DB elements as table and column names.
	/// </summary>
	public class XMLDBDefs
	{
		// --- Attribute definitions ----
		
		/// <summary>
		///  Defines the name of the UID attribute. 
		///  All XML Basic Elements have this Attribute.
		/// </summary>
		public const string c_AttrNmUID = "UID";
		
		// --- Node table Column names ----

		/// <summary>Defines the 'Content' column name.</summary>
		public const string c_ColNmContent = "Content";
			
		/// <summary>Defines the 'Content Type' column name.</summary>
		public const string c_ColNmContentType = "ContentType";
			
		/// <summary>Defines the 'Document Type' column name.</summary>
		public const string c_ColNmDocType = "DocType";
			
		/// <summary>Defines the 'Is the document the original' column name.</summary>
		public const string c_ColNmIsOrig = "IsOriginal";

		/// <summary>Defines the 'Last Update' column name.</summary>
		public const string c_ColNmLastUpd = "LastUpdate";

		///<summary>Defines the 'Name' column name.</summary>
		public const string c_ColNmName = "Name";

		///<summary>Defines the 'NodeType' column name.</summary>
		public const string c_ColNmNodeType = "NodeType";

		///<summary>Defines the 'Parent Node UID' column name.</summary>
		public const string c_ColNmParentUID = "UIDpNode";
		
		///<summary>Defines the 'Path' column name.</summary>
		public const string c_ColNmPath = "Path";
		
		///<summary>Defines the 'Prefix' column name.</summary>
		public const string c_ColNmPrefix = "Prefix";
		
		///<summary>Defines the 'Size' column name.</summary>
		public const string c_ColNmSize = "Size";
		
		///<summary>Defines the name for the 'UID' column name.</summary>
		public const string c_ColNmUID = "UID";
			
		///<summary>Defines the name for the 'Value' column name.</summary>
		public const string c_ColNmValue = "Value";
			
		///<summary>Defines the name for the 'XmlDecl' column name.</summary>
		public const string c_ColNmXmlDecl = "XmlDecl";

		/// <summary>
		/// The define an UID which is not used for any stored node but only
		/// to detect parent nodes.
		/// </summary>
		public const string c_DummyTopUID = "0";

		///<summary>Defines the name of the 'Attrib' table.</summary>
		public const string c_TblNmAttrib = "Attrib";

		///<summary>Defines the name of the 'FileData' table.</summary>
		public const string c_TblNmFileData = "FileData";

		///<summary>Defines the name of the 'Node' table.</summary>
		public const string c_TblNmNode = "Node";

		///<summary>Defines the name of the 'NodeVal' table.</summary>
		public const string c_TblNmNodeVal = "NodeVal";

		/// <summary> Defines the name of the 'TopNodeInfo' table.</summary>
		public const string	c_TblNmTopNodeInfo = "TopNodeInfo";

		///<summary>Defines the name of the 'XMLFile' table.</summary>
		public const string c_TblNmXMLFile = "XMLFile";
	}
}
