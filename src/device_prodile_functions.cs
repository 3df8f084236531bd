using System;

namespace TorsaVo
{
    /// <summary>
    /// Sorts a device-profile tree node into group, index or subindex from its dotted path; the
    /// results go into static DeviceProfile fields.
    /// </summary>
    class device_prodile_functions
    {
        //*******************************************************************
        // Function: fun_eds_select_object_type
        //
        // Description:
        //    This function selects active node type
        // Return:
        //        1~: function OK
        //        0 : function NOK
        //*******************************************************************
        public int fun_eds_select_object_type(string locNodeObject , string locNodeSubObject )
        {

            // All three flags are cleared first, so after the call exactly one of them is set.
            DeviceProfile.eds_group = false;
            DeviceProfile.eds_index = false;
            DeviceProfile.eds_subindex = false;

            // Non-short-circuit &, so both comparisons always run. A null argument is not equal to
            // "", so a null object with an empty subobject sets no flag.
            if (  locNodeObject == "" & locNodeSubObject == "" )
            {
                // Node is group
                DeviceProfile.eds_group = true;
            }
            if (locNodeObject != "" & locNodeSubObject == "")
            {
                // Node is index
                DeviceProfile.eds_group = false;
                DeviceProfile.eds_index = true;

            }
            // Any non-empty subobject means a subindex, whatever the object value is.
            if (locNodeSubObject != "")
            {
                // Node is subindex
                DeviceProfile.eds_group = false;
                DeviceProfile.eds_index = false;
                DeviceProfile.eds_subindex = true;
            }
            // Always returns 0; the outcome is only in the DeviceProfile flags.
            return 0;
        }

        //*******************************************************************
        // Function: fun_eds_correct_full_path_name
        //
        // Description:
        //    This function corrects path
        // Return:
        //        the path with dots in place of backslashes
        //*******************************************************************
        public string fun_eds_correct_full_path_name(string locfullPath)
        {
            // Turns backslashes into dots, for example Group\1000\01 becomes Group.1000.01, so
            // paths can be split on '.'.
            string temppath = "";
            for (int i = 0; i < locfullPath.Length; i++)
            {
                char c = locfullPath[i];
                if ( c == '\\')
                    temppath = temppath + ".";
                else
                    temppath = temppath + c.ToString();
            }
            return temppath;
        }

        //*******************************************************************
        // Function: fun_eds_full_path_name_separator
        //
        // Description:
        //    This function calculates number of path separators
        // Return:
        //        number of dots in the path
        //*******************************************************************
        public int fun_eds_full_path_name_separator(string locfullPath)
        {
            // Counts dots after fun_eds_correct_full_path_name, for example Group.1000.01 gives 2.
            // A dot already inside a name also counts.
            int numberOfSeparators = 0;
            for (int i = 0; i < locfullPath.Length; i++)
            {
                char c = locfullPath[i];
                if (c == '.')
                    numberOfSeparators++;
            }
            return numberOfSeparators;
        }

        //*******************************************************************
        // Function: fun_eds_get_correct_sub_node
        //
        // Description:
        //    This function splits the full node name into group, object and subobject
        // Return:
        //        1~: function OK
        //        0 : function NOK
        //*******************************************************************
        public int fun_eds_get_correct_sub_node(string locfullPath, int numberNodeSeparatorLocal)
        {
            // Object and subobject are cleared first, so a call with a different depth leaves no
            // value from an earlier call.
            DeviceProfile.NodeObject = "";
            DeviceProfile.NodeSubObject = "";

            // The first part is always the group; a path with no dot gives the whole string.
            DeviceProfile.NodeGrpup = locfullPath.Split('.')[0];
            // The count must match the path. If it claims more dots than the path has, Split gives
            // too few parts and indexing throws. Counts other than 1 or 2 leave only the group
            // set.
            if ( numberNodeSeparatorLocal == 1)
            {
                // Index selected
                DeviceProfile.NodeObject = locfullPath.Split('.')[1];
            }
            else if (numberNodeSeparatorLocal == 2)
            {
                // Subindex selected
                DeviceProfile.NodeObject = locfullPath.Split('.')[1];
                DeviceProfile.NodeSubObject = locfullPath.Split('.')[2];
            }

            return 0;
        }

    }


}
