using System;

namespace TorsaVo
{
    /// <summary>
    /// Debug helpers that act on the shared debug print buffer.
    /// </summary>
    class debug_function
    {
        DataToFile writeFile = new DataToFile();

        /// <summary>
        /// Writes every filled slot of debug.strGlobalPrintValue to the application debug file.
        /// </summary>
        public void funAutoSaveDegugFile()
        {
            foreach (string line in debug.strGlobalPrintValue)
            {
                if (!string.IsNullOrEmpty(line))
                    writeFile.funWriteFile_AppDebug(line);
            }
        }
    }
}
