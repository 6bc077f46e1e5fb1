/*
 * Generates a C# enum source file from a list of names and writes it under Unity's data path.
 * GenerateEnum sorts the names and checks each one against a pattern. It then indents and
 * comma-separates them in place through FormatEnumValues and writes the namespace, enum header and
 * members line by line. If any name fails the check, no file is written and the whole list is
 * logged as an error.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using System.IO;

namespace BranoVex.Interface
{
    public static class GuiViewEnumGenerator
    {
        private const string TAB = "    ";

        private const string NAMESPACE_DECLARATION = "namespace {0}.Interface.Views";
        private const string CLASS_DECLARATION = TAB + "public enum {0}";
        /// <summary>
        /// Anchored at both ends, so a name with a space, hyphen or dot fails, and so does an empty
        /// string, since + needs at least one character.
        /// </summary>
        private static Regex enumValueRegex = new Regex("^[a-zA-Z0-9_]+$");

        public static void GenerateEnum(string projectName, string enumName, string generatedFolder, params string[] enumValues)
        {
            // Sorts the caller's array in place, and the members are written in this sorted order.
            Array.Sort(enumValues);

            if (AllEnumValuesAreValid(enumValues))
            {
                // No separator is inserted between the parts, so generatedFolder must start and
                // end with one: "/Generated/" with enumName "Views" gives dataPath +
                // "/Generated/Views.cs".
                string generatedFolderPath = Application.dataPath + generatedFolder;

                if (!Directory.Exists(generatedFolderPath))
                {
                    Directory.CreateDirectory(generatedFolderPath);
                }

                string generatedPath = generatedFolderPath + enumName + ".cs";

                // This overwrites the array entries themselves, so it has to run after validation,
                // because the indented and comma-suffixed strings would no longer match the
                // pattern.
                FormatEnumValues(enumValues);

                List<string> lines = new List<string>();
                lines.Add(string.Format(NAMESPACE_DECLARATION, projectName));
                lines.Add("{");
                lines.Add(string.Format(CLASS_DECLARATION, enumName));
                lines.Add(TAB + "{");
                lines.AddRange(enumValues);
                lines.Add(TAB + "}");
                lines.Add("}");


                File.WriteAllLines(generatedPath, lines.ToArray());
            }
            else
            {
                StringBuilder invalidEnumParams = new StringBuilder();

                foreach (string enumValue in enumValues)
                {
                    invalidEnumParams.Append(enumValue + "\n");
                }

                Debug.LogError("Failed to generate enum because passed invalid enum value. Enum value must be characters and numbers only! \n" + invalidEnumParams);
            }
        }

        /// <summary>
        /// Stops at the first failing name, so only that name gets a warning. An empty list counts
        /// as valid and produces an enum with no members.
        /// </summary>
        private static bool AllEnumValuesAreValid(string[] enumValues)
        {
            bool allEnumValuesAreValid = true;

            foreach (string enumValue in enumValues)
            {
                if (!enumValueRegex.IsMatch(enumValue))
                {
                    Debug.LogWarning("Invalid enum value " + enumValue);
                    allEnumValuesAreValid = false;
                    break;
                }
            }

            return allEnumValuesAreValid;
        }

        private static void FormatEnumValues(string[] enumValues)
        {
            for (int i = 0; i < enumValues.Length; i++)
            {
                // Example: ["A", "B"] becomes ["        A,", "        B"], which is two TAB levels
                // inside the enum body with no comma after the last member.
                enumValues[i] = TAB + TAB + enumValues[i];

                //add trailing comma if not last element
                if (i + 1 < enumValues.Length)
                {
                    enumValues[i] += ",";
                }
            }
        }
    }
}
