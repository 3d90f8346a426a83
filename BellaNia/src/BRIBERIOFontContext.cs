/*
 * Holds the settings for one font file as plain strings (file name, type, ID, target module, label
 * and size), plus a sent flag that starts false. The constructor copies its arguments in. It then
 * derives FontTypeValue by looking FontType up in the paired name and value tables of
 * DO_DLP_CommandTypes.
 */
using System;
using System.Xml.Serialization;
using ValleVo;


namespace BellaNia
{
	/// <summary>
	/// Font Context.
	/// </summary>
	public class BRIBERIOFontContext
	{
		private String FileNameStr;
		private String FontTypeStr;
		private String FontTypeVal;
		private String DestinatorModuleStr;
		private String FontLabelStr;
		private String FontIDStr;
		private String FontSizeStr;
		private bool bsent;
	
		public String FileName
		{	
			get
			{
				return FileNameStr;
			}
			set
			{
				FileNameStr = value;
			}
		}

		public String FontType
		{	
			get
			{
				return FontTypeStr;
			}
			set
			{
				FontTypeStr = value;
			}
		}

		public String FontTypeValue
		{	
			get
			{
				return FontTypeVal;
			}
			set
			{
				FontTypeVal = value;
			}
		}

		public String DestinatorModule
		{	
			get
			{
				return DestinatorModuleStr;
			}
			set
			{
				DestinatorModuleStr = value;
			}
		}
		
		public String FontLabel
		{	
			get
			{
				return FontLabelStr;
			}
			set
			{
				FontLabelStr = value;
			}
		}

		public String FontID
		{	
			get
			{
				return FontIDStr;
			}
			set
			{
				FontIDStr = value;
			}
		}
		
		public String FontSize
		{	
			get
			{
				return FontSizeStr;
			}
			set
			{
				FontSizeStr = value;
			}
		}

		public bool bSent
		{	
			get
			{
				return bsent;
			}
			set
			{
				bsent = value;
			}
		}
		
		//Init default value
		private void init()
		{
			bSent = false;
		}

		public BRIBERIOFontContext( String FileName, String Type, String FontID, String DestinatorModule, 
			                    String Label, String FontSize )
		{
			init();
			
			this.FileName = FileName;
			this.FontType = Type;
			this.DestinatorModule = DestinatorModule;
			this.FontLabel = Label;
			this.FontID = FontID;
			this.FontSize = FontSize;

			// Linear scan of FontTypeStrs, where each index pairs with the same index in
			// FontTypeValues, and the first match wins. The test is the culture-sensitive
			// String.CompareTo. With no match, or a null FontType (CompareTo(null) returns 1),
			// FontTypeVal stays null.
			for( int i = 0, iCount = DO_DLP_CommandTypes.FontTypeStrs.Length; i < iCount; i++ )
			{
				if( 0 == DO_DLP_CommandTypes.FontTypeStrs[i].CompareTo( this.FontType ) )
				{
					this.FontTypeVal = DO_DLP_CommandTypes.FontTypeValues[i];
					break;
				}
			}
		}
	}
}
