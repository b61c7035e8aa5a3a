/*
 * Holds process-wide values in static fields, namely a device serial number, a device name and two
 * testing flags, and offers independent character checks for user-entered names. The getters and
 * setters read and write the fields directly, with no validation.
 */
using System;

namespace RetailGalleryIII
{
    static class Global
    {
        private static string devSerialNum = "";
        private static string auraDeviceName = "";
        /// <summary>
        /// These flags are public fields set directly, unlike the serial number and name, which go
        /// through the methods below.
        /// </summary>
        public static bool IsTesting = false;
        public static bool IsTestingUpgrade = false;

        public static void setDevSerialNum(string serialNum)
        {
            devSerialNum = serialNum;
        }

        public static string getDevSerialNum()
        {
            return devSerialNum;
        }

        public static void setDeviceName(string devName)
        {
            auraDeviceName = devName;
        }

        public static string getDeviceName()
        {
            return auraDeviceName;
        }

        /// <summary>
        /// True only if every character is an ASCII digit or letter, one of # $ % &amp; ( ) * from
        /// the two ranges, or ! _ . ^ @ or space; "Item #2" passes, "a-b" fails on '-'. An empty
        /// string returns true, and null throws when foreach starts.
        /// </summary>
        public static bool isValidChars(string strName)
        {
            foreach (Char x in strName)
            {
                if   (!( x >= '0' && x <= '9' ) &&
                     !( x >= 'A' && x <= 'Z' ) &&
                     !( x >= 'a' && x <= 'z' ) &&  
                     !(x >= '#' && x <= '&') &&
                     !(x >= '(' && x <= '*') &&
                     !(x== '!')&&
                     !(x == '_') &&
                     !(x== '.') &&
                     !(x== '^') &&
                     !(x== '@') &&
                     !(x==' '))
                {
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Dots are ignored and any other non-ASCII-alphanumeric character returns false at once;
        /// true needs a letter and a digit, so "v1.2" passes while "abc", "12.3" and "" fail.
        /// </summary>
        public static bool isAlphaNumeric(string strName)
        {
            bool bln_alpha = false;
            bool bln_num = false;
            foreach (Char x in strName)
            {
                if (x != '.')
                {
                    if (x >= '0' && x <= '9')       // .IsDigit()
                    {
                        bln_num = true;
                    }
                    else if (x >= 'A' && x <= 'Z')          // .IsLetter()
                    {
                        bln_alpha = true;
                    }
                    else if (x >= 'a' && x <= 'z')          // .IsLetter()
                    {
                        bln_alpha = true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            if ((bln_alpha == true) && (bln_num == true))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// no long checks for both alphabets and numerals. 
        /// any is true.
        /// </summary>
        /// <param name="strName"></param>
        /// <returns></returns>
        public static bool isValidAlphaNumeric(string strName)
        {
            // Same character rules as isAlphaNumeric, but one letter or digit is enough: "abc"
            // passes, while "..." fails because neither flag gets set.
            bool bln_alpha = false;
            bool bln_num = false;
            foreach (Char x in strName)
            {
                if (x != '.')
                {
                    if (x >= '0' && x <= '9')       
                    {
                        bln_num = true;
                    }
                    else if (x >= 'A' && x <= 'Z')          
                    {
                        bln_alpha = true;
                    }
                    else if (x >= 'a' && x <= 'z')          
                    {
                        bln_alpha = true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            if (bln_alpha == true || bln_num == true)
            {
                return true;
            }

            return false;
        }
    }
}
