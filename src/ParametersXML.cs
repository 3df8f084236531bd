using System;
using System.Xml.Linq;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;


namespace TorsaVo
{
    class Parameter
    {
        public string type { get; set; }
        public string def { get; set; }
        public string min { get; set; }
        public string max { get; set; }
        public string name { get; set; }
        public string unit { get; set; }
        public string id { get; set; }
        public string description { get; set; }
        public Permissions permissions;

        /// <summary>
        /// Starts every text field as empty rather than null, and uses the same 0b1100 permission
        /// value that ParametersXML applies when a Permissions element is absent.
        /// </summary>
        public Parameter()
        {
            type = "";
            def = "";
            min = "";
            max = "";
            name = "";
            unit = "";
            id = "";
            description = "";
            this.permissions = new Permissions(0b1100);//default permissions
        }
        /// <summary>
        /// Argument order differs from field order: name comes second and def third, so positional
        /// callers must follow this signature; permissions arrives as text and is handed to the
        /// Permissions string constructor.
        /// </summary>
        public Parameter(string type, string name, string def, string min,
                             string max, string unit, string id, string description,
                             string permissions)
        {
            this.type = type;
            this.def = def;
            this.min = min;
            this.max = max;
            this.name = name;
            this.unit = unit;
            this.id = id;
            this.description = description;
            this.permissions = new Permissions(permissions);
        }

        // checks if input value fits into parameter type
        public static bool TryParse(string value, string type)
        {
            try
            {
                Parameter.ToDouble(value, type);
                return true;
            }
            catch (ArgumentOutOfRangeException)
            {
                return false;
            }
        }

        // converts string to double taking into account type (format) of the parameter
        public static double ToDouble(string value, string type)
        {
            // Def returns null for a type name not in the table; only the seven names in infoTable
            // are recognised, and the dictionary lookup is case-sensitive.
            Info.InfoDef info = new Info().Def(type);

            // A lowercase "0x" prefix switches integer parsing to hexadecimal, and the prefix is
            // removed because AllowHexSpecifier accepts only the digits; hex text is read as two's
            // complement, so "0xFF" gives 255 for uint8_t but -1 for int8_t. Without the prefix,
            // NumberStyles.Integer allows surrounding whitespace and a leading sign but no decimal
            // point.
            bool hex = value.StartsWith("0x");
            NumberStyles flags = hex ? NumberStyles.AllowHexSpecifier : NumberStyles.Integer;

            if (hex) value = value.Remove(0, 2);

            // Each integer case parses into the exact native type, so a value outside that type's
            // range fails to parse and reaches the throw below; a successful result is widened to
            // double, which holds every 32-bit integer exactly.
            switch (info.type)
            {
                case Info.Types.int8:
                    if (sbyte.TryParse(value, flags, null, out sbyte s8)) return Convert.ToDouble(s8);
                    break;
                case Info.Types.uint8:
                    if (byte.TryParse(value, flags, null, out byte u8)) return Convert.ToDouble(u8);
                    break;
                case Info.Types.int16:
                    if (Int16.TryParse(value, flags, null, out Int16 s16)) return Convert.ToDouble(s16);
                    break;
                case Info.Types.uint16:
                    if (UInt16.TryParse(value, flags, null, out UInt16 u16)) return Convert.ToDouble(u16);
                    break;
                case Info.Types.int32:
                    if (Int32.TryParse(value, flags, null, out Int32 s32)) return Convert.ToDouble(s32);
                    break;
                case Info.Types.uint32:
                    if (UInt32.TryParse(value, flags, null, out UInt32 u32)) return Convert.ToDouble(u32);
                    break;
                case Info.Types.floating:
                    // Floats are tried first with a culture whose decimal separator is a comma,
                    // then with en-US, so both "1,5" and "1.5" give 1.5; NumberStyles.Float allows
                    // no thousands separators, which is why "1.5" fails the first attempt and
                    // falls through to the second.
                    if (float.TryParse(value, NumberStyles.Float, CultureInfo.CreateSpecificCulture("sl-SI"), out float fp_SI)) return Convert.ToDouble(fp_SI);
                    if (float.TryParse(value, NumberStyles.Float, CultureInfo.CreateSpecificCulture("en-US"), out float fp_US)) return Convert.ToDouble(fp_US);
                    break;
            }
            // Reached for any unparsable or out-of-range text; the exception message is the value
            // with any hex prefix already removed.
            throw new ArgumentOutOfRangeException(value);
        }
        class Info
        {
            public enum Types { int8, uint8, int16, uint16, int32, uint32, floating };

            public InfoDef Def(String name)
            {
                if (infoTable.ContainsKey(name))
                {
                    return infoTable[name];
                }
                else
                    return null;
            }
            /// <summary>
            /// Ranges are stored as doubles; for float, min is float.MinValue, the most negative
            /// finite float, not the smallest positive one. isWhole is false only for the float
            /// entry, and all seven entries share the single DefaultPermissions object.
            /// </summary>
            Dictionary<string, InfoDef> infoTable = new Dictionary<string, InfoDef>(){
                {"int8_t",   new InfoDef(Types.int8, 1, (double)sbyte.MinValue,  (double)sbyte.MaxValue,  true,  typeof(sbyte),  DefaultPermissions)},
                {"uint8_t",  new InfoDef(Types.uint8, 1, (double)byte.MinValue,  (double)byte.MaxValue,  true,  typeof(byte),   DefaultPermissions)},
                {"int16_t",  new InfoDef(Types.int16, 2, (double)Int16.MinValue, (double)Int16.MaxValue, true,  typeof(Int16),  DefaultPermissions)},
                {"uint16_t", new InfoDef(Types.uint16, 2, (double)UInt16.MinValue,(double)UInt16.MaxValue,true,  typeof(UInt16), DefaultPermissions)},
                {"int32_t",  new InfoDef(Types.int32, 4, (double)Int32.MinValue, (double)Int32.MaxValue, true,  typeof(Int32),  DefaultPermissions)},
                {"uint32_t", new InfoDef(Types.uint32, 4, (double)UInt32.MinValue,(double)UInt32.MaxValue,true,  typeof(UInt32), DefaultPermissions)},
                {"float",    new InfoDef(Types.floating, 4, (double)float.MinValue,(double)float.MaxValue,false, typeof(float),  DefaultPermissions)}
            };

            /// <summary>
            /// Being static, this is initialised before any instance's infoTable, so the table
            /// entries always receive a constructed Permissions object.
            /// </summary>
            public static Permissions DefaultPermissions = new Permissions(0b1100);

            public class InfoDef
            {
                public Types type;
                public double min;
                public double max;
                /// <summary>
                /// Width of the native type in bytes: 1, 2 or 4 in the table above.
                /// </summary>
                public UInt32 size;
                public bool isWhole;
                public Type nativeType;
                public Permissions permissions;

                public InfoDef(Types type, UInt32 size, double min, double max, bool isWhole, Type nativeType, Permissions permissions)
                {
                    this.type = type;
                    this.size = size;
                    this.min = min;
                    this.max = max;
                    this.isWhole = isWhole;
                    this.nativeType = nativeType;
                    this.permissions = permissions;
                }
            }
        }
    }

    /// <summary>
    /// Builds the parameter list once, in its constructor; the public fields hold the result.
    /// </summary>
    class ParametersXML
    {
        /// <summary>
        /// Both stay empty strings unless the chosen XML has a Parameters root carrying magic and
        /// version attributes.
        /// </summary>
        public string magic = "";
        public string version = "";
        public List<Parameter> parameters = new List<Parameter>();
        public static string[] parameterElectronic = new string[500];
        public ParametersXML()
        {
            // Any exception in loading or parsing is swallowed, so the object is still created;
            // parameters then holds only the entries added before the failure, and magic or
            // version may still be empty.
            try
            {
                // Selection below is an exact, case-sensitive string match on "1" to "17", each
                // parsing the resource of the same number with whitespace preserved; text such as
                // "08" or "18" matches none and reaches the final else.
                XDocument parametersXML = null;
                // Every branch below, including the fallback, sets this to true, so the parsing
                // block at the end runs whenever no exception occurs first.
                bool parameterElectronicVersion = false;
                // Cleared first so the flag reflects only this construction; only the final else
                // branch sets it again.
                global_var.parameter_version_electronic_wrong = false;
                // 電芯
                // version 8 (v16 bms c code version) - ver 8 change wrong version and default value
                if (global_var.parameter_version_electronic.Equals("8"))
                {
                    parameterElectronicVersion = true;
                    parametersXML = XDocument.Parse(Properties.Resources.Parameters_v16_ver_8, LoadOptions.PreserveWhitespace);
                }
                // version 7 (v16 bms c code version) - real newest version, change么么哒
                else if (global_var.parameter_version_electronic.Equals("7"))
                {
                    parameterElectronicVersion = true;
                    parametersXML = XDocument.Parse(Properties.Resources.Parameters_v16_ver_7, LoadOptions.PreserveWhitespace);
                }
                // version 6 (v16 bms c code version) - delete I/U CurvePT and 此參數是電芯 to 此參數是電芯(<=15)
                else if (global_var.parameter_version_electronic.Equals("6"))
                {
                    parameterElectronicVersion = true;
                    parametersXML = XDocument.Parse(Properties.Resources.Parameters_v16_ver_6, LoadOptions.PreserveWhitespace);
                }
                // version 5 (v16 bms c code version) - change charging SOC from 80 to 85 and add I/U CurvePT
                else if (global_var.parameter_version_electronic.Equals("5"))
                {
                    parameterElectronicVersion = true;
                    parametersXML = XDocument.Parse(Properties.Resources.Parameters_v16_ver_5, LoadOptions.PreserveWhitespace);
                }
                // version 4 (v16 bms c code version) - upgrade to real newest version (including chinese translate)
                else if (global_var.parameter_version_electronic.Equals("4"))
                {
                    parameterElectronicVersion = true;
                    parametersXML = XDocument.Parse(Properties.Resources.Parameters_v16_ver_4, LoadOptions.PreserveWhitespace);
                }
                // version 3 (v16 bms c code version) - adding new ver3 parameter for chinese translate only added new
                else if (global_var.parameter_version_electronic.Equals("3"))
                {
                    parameterElectronicVersion = true;
                    parametersXML = XDocument.Parse(Properties.Resources.Parameters_v16_ver_3, LoadOptions.PreserveWhitespace);
                }
                // version 2 (v16 bms c code version) - rename 工廠參數 to 電芯或系統資訊 (electronic need rename 工廠參數 to 此參數是電芯)
                else if (global_var.parameter_version_electronic.Equals("2"))
                {
                    parameterElectronicVersion = true;
                    parametersXML = XDocument.Parse(Properties.Resources.Parameters_v16_ver_2, LoadOptions.PreserveWhitespace);
                }
                // version 1 (v16 bms c code version)
                else if (global_var.parameter_version_electronic.Equals("1"))
                {
                    parameterElectronicVersion = true;
                    parametersXML = XDocument.Parse(Properties.Resources.Parameters_v16_ver_1, LoadOptions.PreserveWhitespace);
                }

                // version 9 (v16 bms c code version) - using from parameter HW version 17
                else if (global_var.parameter_version_electronic.Equals("9"))
                {
                    parameterElectronicVersion = true;
                    parametersXML = XDocument.Parse(Properties.Resources.Parameters_v16_ver_9, LoadOptions.PreserveWhitespace);
                }
                // version 10 (v16 bms c code version) - using from parameter HW version 17
                else if (global_var.parameter_version_electronic.Equals("10"))
                {
                    parameterElectronicVersion = true;
                    parametersXML = XDocument.Parse(Properties.Resources.Parameters_v16_ver_10, LoadOptions.PreserveWhitespace);
                }
                // version 11 (v16 bms c code version) - using from parameter HW version 17
                else if (global_var.parameter_version_electronic.Equals("11"))
                {
                    parameterElectronicVersion = true;
                    parametersXML = XDocument.Parse(Properties.Resources.Parameters_v16_ver_11, LoadOptions.PreserveWhitespace);
                }
                // version 12 (v16 bms c code version) - using from parameter HW version 17
                else if (global_var.parameter_version_electronic.Equals("12"))
                {
                    parameterElectronicVersion = true;
                    parametersXML = XDocument.Parse(Properties.Resources.Parameters_v16_ver_12, LoadOptions.PreserveWhitespace);
                }
                // version 13 (v16 bms c code version) - using from parameter HW version 17
                else if (global_var.parameter_version_electronic.Equals("13"))
                {
                    parameterElectronicVersion = true;
                    parametersXML = XDocument.Parse(Properties.Resources.Parameters_v16_ver_13, LoadOptions.PreserveWhitespace);
                }
                // version 14 (v16 bms c code version) - using from parameter HW version 17
                else if (global_var.parameter_version_electronic.Equals("14"))
                {
                    parameterElectronicVersion = true;
                    parametersXML = XDocument.Parse(Properties.Resources.Parameters_v16_ver_14, LoadOptions.PreserveWhitespace);
                }
                // version 15 (v16 bms c code version) - using from parameter HW version 17
                else if (global_var.parameter_version_electronic.Equals("15"))
                {
                    parameterElectronicVersion = true;
                    parametersXML = XDocument.Parse(Properties.Resources.Parameters_v16_ver_15, LoadOptions.PreserveWhitespace);
                }
                // version 16 (v16 bms c code version) - using from parameter HW version 17
                else if (global_var.parameter_version_electronic.Equals("16"))
                {
                    parameterElectronicVersion = true;
                    parametersXML = XDocument.Parse(Properties.Resources.Parameters_v16_ver_16, LoadOptions.PreserveWhitespace);
                }
                // version 17 (v16 bms c code version) - using from parameter HW version 17
                else if (global_var.parameter_version_electronic.Equals("17"))
                {
                    parameterElectronicVersion = true;
                    parametersXML = XDocument.Parse(Properties.Resources.Parameters_v16_ver_17, LoadOptions.PreserveWhitespace);
                }

                // electronic Version
                else
                {
                    // Any unrecognised version, including empty text, falls back to the version 17
                    // resource and records the mismatch in parameter_version_electronic_wrong.
                    parameterElectronicVersion = true;
                    parametersXML = XDocument.Parse(Properties.Resources.Parameters_v16_ver_17, LoadOptions.PreserveWhitespace);
                    global_var.parameter_version_electronic_wrong = true;
                }

                // 系統 xml (hw = 8), Customized by client (version Unknow index in BMS_Web), this tag using to special parameter
                if (global_var.parameter_version.Equals(global_var.parameter_version_v8))
                {
                    // When the system version equals the v8 marker, this replaces whichever
                    // electronic resource was chosen above, while the wrong-version flag keeps the
                    // value set earlier.
                    parametersXML = XDocument.Parse(Properties.Resources.Parameters_v8, LoadOptions.PreserveWhitespace);
                }

                if (parameterElectronicVersion)
                {
                    // Element and Attribute return null when missing, so a resource without a
                    // Parameters root or either attribute throws here and the catch leaves the
                    // list empty.
                    magic = parametersXML.Element("Parameters").Attribute("magic").Value;
                    version = parametersXML.Element("Parameters").Attribute("version").Value;
                    // Descendants finds Parameter elements at any depth in document order, so the
                    // list order follows the XML.
                    foreach (XElement parameter in parametersXML.Descendants("Parameter"))
                    {
                        Parameter par = new Parameter();
                        par.type = parameter.Element("Type").Value;
                        // The name comes from whatever attribute appears first on the element
                        // rather than a named attribute, so attribute order in the XML matters.
                        par.name = parameter.FirstAttribute.Value;
                        // Type, Default, Min, Max, Unit and Id are required; a missing one makes
                        // Element return null, the exception ends the loop, and earlier parameters
                        // stay in the list.
                        par.def = parameter.Element("Default").Value;
                        par.min = parameter.Element("Min").Value;
                        par.max = parameter.Element("Max").Value;
                        par.unit = parameter.Element("Unit").Value;
                        par.id = parameter.Element("Id").Value;
                        // Description and Permissions are optional: a missing Description becomes
                        // empty text, and missing Permissions get the same 0b1100 value as the
                        // Parameter default constructor.
                        par.description = parameter.Elements("Description").Any() ? parameter.Element("Description").Value : "";
                        if (parameter.Elements("Permissions").Any())
                        {
                            par.permissions = new Permissions(parameter.Element("Permissions").Value);
                        }
                        else
                        {
                            par.permissions = new Permissions(0b1100); // dafaults
                        }
                        parameters.Add(par);
                    }
                }
            }
            catch (Exception)
            {
                
            }
        }
    }

}
