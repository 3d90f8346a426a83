/*
 * Holds one printer setting or memory-module entry. It carries the query and configure command
 * strings, a name, the current and pending values, UI hints (choices, combo box style, read-only,
 * displayed, hidden, order) and a data type. Module entries also carry an available size and a
 * list of file records, which the menu-language tree node splits on commas. Enum settings map raw
 * values to display choices through KeyValueMap, which SetKeyValueMap fills. Each constructor sets
 * its own subset of fields, and any field it skips keeps its type's default.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BellaNia
{
    public class CommandAttribute
    {
        private String configureCmdStr;
        private String queryCmdStr;
        private String CommentStr;
        /// <summary>
        /// Maps a raw value to its display choice. It stays null until SetKeyValueMap runs.
        /// </summary>
        private Dictionary<String, String> keyValueMap;
        private String name;
        private String value;
        private String newValue;
        private Boolean binclude;
        private Boolean bReadOnly;
        private Boolean bDisplay;
        private Boolean bHidden;
        private String order;
        private String[] choices;
        private ComboBoxStyle cbStyle;

        /// <summary>
        /// With no explicit value given, DPL_DT_ENUM is 3.
        /// </summary>
        public enum DPL_DATA_TYPE
        {
            DPL_DT_STRING = 0,
            DPL_DT_INT = 1,
            DPL_DT_BYTES_ARRAY = 2,
            DPL_DT_ENUM
        }
        /// <summary>
        /// Set by every constructor: DPL_DT_STRING for the default and module constructors,
        /// DPL_DT_ENUM for the one given values, and the caller's type otherwise.
        /// </summary>
        public DPL_DATA_TYPE DataType;
        private String AvailableSize;
        private List<String> FileList;

        public String ConfigureCmdStr
        {
            get
            {
                return this.configureCmdStr;
            }
            set
            {
                this.configureCmdStr = value;
            }
        }

        public String QueryCmdStr
        {
            get
            {
                return this.queryCmdStr;
            }
            set
            {
                this.queryCmdStr = value;
            }
        }

        public String Comment
        {
            get
            {
                return this.CommentStr;
            }
            set
            {
                this.CommentStr = value;
            }

        }
        public Dictionary<String, String> KeyValueMap
        {
            get
            {
                return this.keyValueMap;
            }
            set
            {
                this.keyValueMap = value;
            }

        }
        public String Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        public String Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }

        public String NewValue
        {
            get
            {
                return this.newValue;
            }
            set
            {
                this.newValue = value;
            }
        }

        public Boolean Binclude
        {
            get
            {
                return this.binclude;
            }
            set
            {
                this.binclude = value;
            }
        }

        public Boolean BReadOnly
        {
            get
            {
                return this.bReadOnly;
            }
            set
            {
                this.bReadOnly = value;
            }
        }

        public Boolean BDisplay
        {
            get
            {
                return this.bDisplay;
            }
            set
            {
                this.bDisplay = value;
            }
        }

        public Boolean IsHidden
        {
            get
            {
                return this.bHidden;
            }
            set
            {
                this.bHidden = value;
            }
        }

        public String OrderStr
        {
            get
            {
                return this.order;
            }
            set
            {
                this.order = value;
            }
        }

        public String[] Choices
        {
            get
            {
                return this.choices;
            }
            set
            {
                this.choices = value;
            }
        }


        public ComboBoxStyle CbStyle
        {
            get
            {
                return this.cbStyle;
            }
            set
            {
                this.cbStyle = value;
            }
        }

        public String AvailSize
        {
            get
            {
                return AvailableSize;
            }
            set
            {
                AvailableSize = value;
            }
        }

        /// <summary>
        /// Null when the module has no file list, which is why readers check for null before
        /// iterating it.
        /// </summary>
        public List<String> fileList
        {
            get
            {
                return FileList;
            }
            set
            {
                FileList = value;
            }
        }
        /// <summary>
        /// Sets every string it touches to empty rather than null, and makes the entry editable,
        /// displayed and not hidden. QueryCmdStr, ConfigureCmdStr, NewValue, AvailSize, fileList
        /// and KeyValueMap stay null.
        /// </summary>
        public CommandAttribute()
        {
            this.Name = "";
            choices = null;
            this.cbStyle = ComboBoxStyle.DropDown;
            this.bReadOnly = false;
            this.Value = "";
            this.Binclude = false;
            this.BDisplay = true;
            this.IsHidden = false;
            this.Comment = "";
            DataType = DPL_DATA_TYPE.DPL_DT_STRING;
            this.OrderStr = "";
        }

        /// <summary>
        /// Builds a read-only, displayed module entry. The file list is copied into a new list, so
        /// later changes to the caller's list do not reach this entry, and a null list stays null.
        /// Value, NewValue, ConfigureCmdStr and OrderStr stay null, and CbStyle keeps the enum's
        /// zero value.
        /// </summary>
        public CommandAttribute(String QueryCmdStr, String ModuleName, String AvailSize, List<String> FList, String Comment)
        {
            this.QueryCmdStr = QueryCmdStr;
            this.Name = ModuleName;
            this.AvailSize = AvailSize;
            if (FList != null)
            {
                FileList = new List<string>(FList.Count);
                this.FileList.AddRange(FList);
            }
            else
            {
                FileList = null;
            }
            this.binclude = false;
            this.bDisplay = true;
            this.bReadOnly = true;
            this.Comment = Comment;
            DataType = DPL_DATA_TYPE.DPL_DT_STRING;
        }

        /// <summary>
        /// Unlike the default constructor, the setting constructors leave Value, NewValue and
        /// Comment null and Binclude false. IsHidden stays false unless it is passed in.
        /// </summary>
        public CommandAttribute(String QueryCmdStr, String ConfigureCmdStr, String Name, String[] Choices, ComboBoxStyle CBStyle, Boolean bReadOnly, Boolean bDisplay, DPL_DATA_TYPE Type)
        {
            this.Name = Name;
            this.choices = Choices;
            this.cbStyle = CBStyle;
            this.bReadOnly = bReadOnly;
            this.QueryCmdStr = QueryCmdStr;
            this.ConfigureCmdStr = ConfigureCmdStr;
            this.BDisplay = bDisplay;
            DataType = Type;
        }

        public CommandAttribute(String QueryCmdStr, String ConfigureCmdStr, String Name, String[] Choices, ComboBoxStyle CBStyle, Boolean bReadOnly, Boolean bDisplay, Boolean bHidden, DPL_DATA_TYPE Type)
        {
            this.Name = Name;
            this.choices = Choices;
            this.cbStyle = CBStyle;
            this.bReadOnly = bReadOnly;
            this.QueryCmdStr = QueryCmdStr;
            this.ConfigureCmdStr = ConfigureCmdStr;
            this.BDisplay = bDisplay;
            this.IsHidden = bHidden;
            DataType = Type;
        }

        /// <summary>
        /// Same as the previous constructor, but also sets OrderStr, which the other setting
        /// constructors leave null.
        /// </summary>
        public CommandAttribute(String QueryCmdStr, String ConfigureCmdStr, String Name, String[] Choices, ComboBoxStyle CBStyle, Boolean bReadOnly, Boolean bDisplay, Boolean bHidden, String Order, DPL_DATA_TYPE Type)
        {
            this.Name = Name;
            this.choices = Choices;
            this.cbStyle = CBStyle;
            this.bReadOnly = bReadOnly;
            this.QueryCmdStr = QueryCmdStr;
            this.ConfigureCmdStr = ConfigureCmdStr;
            this.BDisplay = bDisplay;
            this.IsHidden = bHidden;
            DataType = Type;
            OrderStr = Order;
        }

        /// <summary>
        /// Choices holds the display keys, and Values holds the raw values at the same positions.
        /// The type is forced to DPL_DT_ENUM and the map is built from the pair.
        /// </summary>
        public CommandAttribute(String QueryCmdStr, String ConfigureCmdStr, String Name, String[] Choices, ComboBoxStyle CBStyle, Boolean bReadOnly, Boolean bDisplay, String[] Values)
        {
            this.Name = Name;
            this.choices = Choices;
            this.cbStyle = CBStyle;
            this.bReadOnly = bReadOnly;
            this.QueryCmdStr = QueryCmdStr;
            this.ConfigureCmdStr = ConfigureCmdStr;
            this.BDisplay = bDisplay;
            DataType = DPL_DATA_TYPE.DPL_DT_ENUM;
            SetKeyValueMap(Choices, Values);
        }

        /// <summary>
        /// Replaces Choices with Keys and refills KeyValueMap from raw value to key, pairing by
        /// position up to the shorter array. For example, Keys {"Off","On","Auto"} with Values
        /// {"0","1"} gives "0" to "Off" and "1" to "On". A null value stops the fill but keeps the
        /// pairs before it, and a repeated value keeps the later key. Both arrays must be non-null.
        /// </summary>
        public void SetKeyValueMap(String[] Keys, String[] Values)
        {
            this.Choices = Keys;
            int count = Keys.Length < Values.Length ? Keys.Length : Values.Length;

            // An existing map is cleared in place rather than replaced, so any code holding the
            // same dictionary sees the new content.
            if (this.KeyValueMap == null)
            {
                KeyValueMap = new Dictionary<string, string>();
            }
            else
            {
                KeyValueMap.Clear();
            }
            for (int i = 0; i < count; ++i)
            {
                if (Values[i] == null)
                {
                    return;
                }
                KeyValueMap[Values[i]] = Keys[i];
            }
        }
    }
}
