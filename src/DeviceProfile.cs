/*
 * Parses EDS-style object dictionary text into a static list of CanObjectEDS entries, read either
 * from a file or from an embedded resource string. Both readers cut the text into sections at
 * empty lines and pass each LF-joined section to regex. Regex classifies a section as a plain
 * object, a header carrying SubNumber, or a sub-entry. A sub-entry is attached to the last entry
 * in array_EDS, so sections must arrive in order with each header before its sub-entries. The
 * remaining members are lookup tables that turn data type, object type and access type codes into
 * display text.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.IO;


namespace TorsaVo
{
    class DeviceProfile
    {

        /// <summary>
        /// Tries the three patterns in a fixed order and adds at most one entry per section.
        /// Matches are unanchored and each pattern line ends in \n, so the section must be
        /// LF-joined. A plain object has ParameterName right after the bracket and a header has
        /// SubNumber. A "[xxxxsubN]" header only fits the sub-entry pattern.
        /// </summary>
        private void regex(string fileobject)
        {
            // DefaultValue may carry a $NODEID+ prefix and may be hex or decimal. DataType is
            // either 0x with four hex digits or a single decimal digit.
            string @normalObj = "\\[(?<index>([0-9a-fA-F]{4}))\\]\\n" +
                                   "ParameterName=(?<name>.+)\\n" +
                                   "ObjectType=(?<objtype>0x[\\da-fA-F]{2})\\n" +
                                   "DataType=(?<datatype>(0x[\\da-fA-F]{4})|\\d)\\n" +
                                   "AccessType=(?<accesstype>([row]{2})|(const))\\n" +
                                   "(DefaultValue=(?<defaultvalue>(\\$NODEID\\+)?((0x[\\da-fA-F]{1,8})|\\d+))\\n)?" +
                                   "PDOMapping=(?<pdomapping>\\d)";
            string @arrayObj = "\\[(?<index>([0-9a-fA-F]{4}))\\]\\n" +
                                   "SubNumber=(?<subnumber>\\d+)\\n" +
                                   "ParameterName=(?<name>.+)\\n" +
                                   "ObjectType=(?<objtype>0x[\\da-fA-F]{2})\\n";
            string @normalSubObj = "\\[(?<index>([0-9a-fA-F]{4}))sub(?<subindex>[\\da-fA-F]{1,2})\\]\\n" +
                                        "ParameterName=(?<name>.+)\\n" +
                                        "ObjectType=(?<objtype>0x[\\da-fA-F]{2})\\n" +
                                        "DataType=(?<datatype>(0x[\\da-fA-F]{4})|\\d)\\n" +
                                        "AccessType=(?<accesstype>([row]{2})|(const))\\n" +
                                        "(DefaultValue=(?<defaultvalue>(\\$NODEID\\+)?((0x[\\da-fA-F]{1,8})?|\\d+))\\n)?" +
                                        "PDOMapping=(?<pdomapping>\\d)\\n" +
                                        "(ObjFlags=(?<objflags>(0x\\d{8})))?";

            string @EDSver = "EDSVersion = (?<EdsVersion>(\\d.\\d))\\n";

            Match normalobj = Regex.Match(fileobject, @normalObj);
            Match arrayobj = Regex.Match(fileobject, @arrayObj);
            Match normalsubobj = Regex.Match(fileobject, @normalSubObj);
            Match edsver = Regex.Match(fileobject, @EDSver);

            if (normalobj.Success)
            {
                CanObjectEDS eds = new CanObjectEDS();
                eds.Number = normalobj.Groups["index"].Value;
                eds.ParameterName = normalobj.Groups["name"].Value;
                eds.ObjectType = normalobj.Groups["objtype"].Value;
                eds.DataType = normalobj.Groups["datatype"].Value;
                eds.AccessType = normalobj.Groups["accesstype"].Value;
                // A section without DefaultValue leaves that group uncaptured, and
                // Groups[...].Value then returns "", so the field is stored as an empty string,
                // not null.
                eds.DefaultValue = normalobj.Groups["defaultvalue"].Value;
                eds.PDOMapping = normalobj.Groups["pdomapping"].Value;
                array_EDS.Add(eds);
                
            }
            else if (arrayobj.Success)
            {
                CanObjectEDS eds = new CanObjectEDS();
                eds.Number = arrayobj.Groups["index"].Value;
                // For a header, SubNumber holds the count of sub-entries as text. For a sub-entry
                // it holds that entry's hex subindex instead.
                eds.SubNumber = arrayobj.Groups["subnumber"].Value;
                eds.ParameterName = arrayobj.Groups["name"].Value;
                eds.ObjectType = arrayobj.Groups["objtype"].Value;
                // Only this branch creates the sub list; entries from the plain-object branch keep
                // sub as null.
                eds.sub = new List<CanObjectEDS>();
                array_EDS.Add(eds);
            }
            else if (normalsubobj.Success)
            {
                CanObjectEDS eds = new CanObjectEDS();
                eds.Number = normalsubobj.Groups["index"].Value;
                eds.SubNumber = normalsubobj.Groups["subindex"].Value;
                eds.ParameterName = normalsubobj.Groups["name"].Value;
                eds.ObjectType = normalsubobj.Groups["objtype"].Value;
                eds.DataType = normalsubobj.Groups["datatype"].Value;
                eds.AccessType = normalsubobj.Groups["accesstype"].Value;
                eds.DefaultValue = normalsubobj.Groups["defaultvalue"].Value;
                eds.PDOMapping = normalsubobj.Groups["pdomapping"].Value;
                eds.objFlags = normalsubobj.Groups["objflags"].Value;
                // Needs a previous entry made by the header branch. An empty list throws
                // ArgumentOutOfRangeException, and a plain entry's null sub throws
                // NullReferenceException. CanObjectEDS is a struct, so tmpObjEds is a copy, but
                // sub is a reference and Add reaches the list the stored entry holds.
                CanObjectEDS tmpObjEds = array_EDS[array_EDS.Count - 1];
                tmpObjEds.sub.Add(eds);
                array_EDS[array_EDS.Count - 1] = tmpObjEds;
            }

        }

        public static string NodeGrpup;
        /// <summary>
        /// Reads the .eds file found by goodEDSFile line by line, and parses a section at each
        /// empty line and at the end of the file.
        /// </summary>
        public void EDS_Read()
        {
            // Clearing first means a second read replaces the parsed dictionary rather than adding
            // to it.
            array_EDS.Clear();
            string path = goodEDSFile();
            string value = "";
            foreach (string line in System.IO.File.ReadLines(path))
            {

                if (line != "")
                {
                    // ReadLines strips line endings, so each line is put back with a single LF. A
                    // line holding only spaces counts as content and does not end a section.
                    value += line + "\n";
                }
                else if (line == "")
                {
                    // Consecutive empty lines pass "" to regex, which matches nothing and adds
                    // nothing.
                    regex(value);
                    value = "";
                }
            }
            if (value != "") regex(value);

        }
        
        /// <summary>
        /// Parses the embedded dictionary resource, splitting on CRLF. A section ends when a line's
        /// last character before CRLF makes line one character long. The last character of the string
        /// is not visited in the loop; a last section with no empty line after it is parsed with it
        /// after the loop.
        /// </summary>
        public void EDS_Read_from_resourcee()
        {
            array_EDS.Clear();
            string str = Properties.Resources.TELMEMEX;

            int i;
            string line = "";
            string part = "";
            // Stopping one short of the end keeps str[i + 1] in range.
            for (i = 0; i < (str.Length - 1); i++)
            {
                char ch = str[i];
                char next = str[i + 1];

                if (ch == '\r' && next == '\n')
                {
                    // The CR is dropped and the LF stays at the start of the next line, so part is
                    // LF-joined like the file reader's text. For example, "Ab\r\nCd\r\n\r\n"
                    // yields the single section "Ab\nCd\n".
                    part += line;
                    // line holds the LF of the previous pair plus the current line. A length of 1
                    // means an empty line, which marks the end of a section.
                    if (line.Length == 1)
                    {
                        regex(part);
                        part = "";
                    }
                    line = "";
                }
                else
                {
                    line += ch;
                }
            }
            // When the text ends in CRLF, the character added here is that LF, which closes the
            // last line for the \n-terminated patterns.
            if (part + line != "") regex(part + line + str[str.Length - 1]);
        }

        private string goodEDSFile()
        {

            string value = "";
            string[] foundFiles = Directory.GetFiles(".\\", "*.eds", SearchOption.AllDirectories);

            return value;
        }

        //SDO
        public static string object_name = "";
        public static string object_index = "";
        public static byte object_sub_index = 0;
        public static string object_type = "";
        public static string object_data_type = "";
        public static string object_access_type = "";
        public static string object_sub_index_exixst = "";
        public static string NodeObject = "";
        public static string NodeSubObject = "";
        public static bool eds_group = false;
        public static bool eds_index = false;
        public static bool eds_subindex = false;

        public static class ObjectDataTypesDescription
        {
            public static readonly string boolean = "1 Bit Boolean";
            public static readonly string s8 = "8 Bit Signed Integer";
            public static readonly string s16 = "16 Bit Signed Integer";
            public static readonly string s32 = "32 Bit Signed Integer";
            public static readonly string u8 = "8 Bit Unsigned Integer ";
            public static readonly string u16 = "16 Bit Unsigned Integer ";
            public static readonly string u32 = "32 Bit Unsigned Integer";
            public static readonly string sfloat = "Single Precision Floating Point";
            public static readonly string visible_string = "Visible String";
            public static readonly string octet_string = "Octet String";
            public static readonly string domain = "Domain";
        }

        /// <summary>
        /// Keyed by the CanOpen.DataTypes codes. The initializer calls Add, so a repeated key
        /// throws during static initialization and makes the whole class unusable.
        /// </summary>
        public static Dictionary<string, string> object_data_type_string = new Dictionary<string, string>()
        {
              {CanOpen.DataTypes.boolean,ObjectDataTypesDescription.boolean},
              {CanOpen.DataTypes.s8,ObjectDataTypesDescription.s8},
              {CanOpen.DataTypes.s16,ObjectDataTypesDescription.s16},
              {CanOpen.DataTypes.s32,ObjectDataTypesDescription.s32},
              {CanOpen.DataTypes.u8,ObjectDataTypesDescription.u8},
              {CanOpen.DataTypes.u16,ObjectDataTypesDescription.u16},
              {CanOpen.DataTypes.u32,ObjectDataTypesDescription.u32},
              {CanOpen.DataTypes.floating_point,ObjectDataTypesDescription.sfloat},
              {CanOpen.DataTypes.visible_string,ObjectDataTypesDescription.visible_string},
              {CanOpen.DataTypes.octet_string,ObjectDataTypesDescription.octet_string},
              {CanOpen.DataTypes.domain,ObjectDataTypesDescription.domain},

        };
        /// <summary>
        /// Values are the exact text the objtype group captures, such as "0x08", so a captured
        /// value can be looked up directly in object_type_string.
        /// </summary>
        public static class ObjectType
        {
            public static readonly string var = "0x07";
            public static readonly string array = "0x08";
            public static readonly string record = "0x09";
        }
        public static class ObjectTypesDescription
        {
            public static readonly string var = "variable";
            public static readonly string array = "array";
            public static readonly string record = "record";
        }
        public static Dictionary<string, string> object_type_string = new Dictionary<string, string>()
        {
              {ObjectType.var,ObjectTypesDescription.var},
              {ObjectType.array, ObjectTypesDescription.array},
              {ObjectType.record,ObjectTypesDescription.record}
        };
        /// <summary>
        /// Uses the same exact-text scheme, matching what the accesstype group captures.
        /// </summary>
        public static class ObjectAccessType
        {
            public static readonly string constant = "const";
            public static readonly string ro = "ro";
            public static readonly string wo = "wo";
            public static readonly string rw = "rw";
        }
        public static class ObjectAccessTypesDescription
        {
            public static readonly string constant = "Read-Only, will not Change";
            public static readonly string ro = "Read Only, can be changed";
            public static readonly string wo = "Write Only";
            public static readonly string rw = "Read/Writable";
        }
        public static Dictionary<string, string> object_access_type_string = new Dictionary<string, string>()
        {
            {ObjectAccessType.constant,ObjectAccessTypesDescription.constant},
              {ObjectAccessType.ro,ObjectAccessTypesDescription.ro},
              {ObjectAccessType.wo,ObjectAccessTypesDescription.wo},
              {ObjectAccessType.rw,ObjectAccessTypesDescription.rw},
              
        };

        /// <summary>
        /// All fields are strings, so limits and defaults are held as text, not numbers.
        /// </summary>
        public struct ParameterObject
        {
            public string Name;
            public string DefaultValue;
            public string Min;
            public string Max;
            public string DataType;
            public string ID;
            public string Unit;
            public string Description;
            public string Permissions;

        };

        /// <summary>
        /// Fields keep the raw captured text with no number parsing; Number is the hex index
        /// without 0x, for example "1018".
        /// </summary>
        public struct CanObjectEDS
        {
            public string Number;
            public string SubNumber;
            public string ParameterName;
            public string ObjectType;
            public string DataType;
            public string AccessType;
            public string DefaultValue;
            public string PDOMapping;
            public string objFlags;
            /// <summary>
            /// Non-null only for entries made from a header with SubNumber; it collects the
            /// sub-entries that follow that header.
            /// </summary>
            public List<CanObjectEDS> sub;
            /// <summary>
            /// Not set by regex, so it is null after parsing.
            /// </summary>
            public string value;
        }

        //parameter list
        public static List<ParameterObject> array_Parameter = new List<ParameterObject>();
        /// <summary>
        /// Filled in section order by regex and cleared by both readers. Because it is static, all
        /// instances share it.
        /// </summary>
        public static List<CanObjectEDS> array_EDS = new List<CanObjectEDS>();

        //type conversion
        public static class Parameter_DataTypes
        {
            //parameter data type
            public static readonly string s8 = "int8_t";
            public static readonly string s16 = "int16_t";
            public static readonly string s32 = "int32_t";
            public static readonly string u8 = "uint8_t";
            public static readonly string u16 = "uint16_t";
            public static readonly string u32 = "uint32_t";
            public static readonly string sfloat = "float";
        }

        /// <summary>
        /// Maps C type names to CanOpen codes for the seven listed names only; indexing with any
        /// other name throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<string, string> convert_data_type = new Dictionary<string, string>()
        {
              {Parameter_DataTypes.s8,TorsaVo.CanOpen.DataTypes.s8},
              {Parameter_DataTypes.s16,TorsaVo.CanOpen.DataTypes.s16},
              {Parameter_DataTypes.s32,TorsaVo.CanOpen.DataTypes.s32},
              {Parameter_DataTypes.u8,TorsaVo.CanOpen.DataTypes.u8},
              {Parameter_DataTypes.u16,TorsaVo.CanOpen.DataTypes.u16},
              {Parameter_DataTypes.u32,TorsaVo.CanOpen.DataTypes.u32},
              {Parameter_DataTypes.sfloat,TorsaVo.CanOpen.DataTypes.floating_point},

        };
    }
}
