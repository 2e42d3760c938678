using System.Text;
using System.Globalization;

namespace Elsavel.Client.Common
{
    /// <summary>
    /// Provides a mechanism to encode a inputed string into hex
    /// and then to decode the hex string back to a ".Net" string.
    /// </summary>
    public static class HexStringBlock
    {
        #region Public Methods
        
        /// <summary>
        /// Encodes the specified string value.
        /// </summary>
        /// <param name="s">The string to encode.</param>
        /// <param name="salt">The salt, which is the number of rotations to be made while creating the hex string.</param>
        /// <returns>The encoded hex block.</returns>
        public static string Encode(string s, int salt)
        {
            // Null or empty input is returned unchanged, so Encode(null) yields null.
            if (string.IsNullOrEmpty(s))
                return s;

            StringBuilder builder = new StringBuilder();
            string chars = string.Empty;

            // Each character becomes four lowercase hex digits. For example, "AB" gives
            // "00410042", and a salt of 2 rotates that to "41004200".
            for (int index = 0; index < s.Length; index++)
            {
                //Get the hex
                chars = char.ConvertToUtf32(s, index).ToString("x");

                //Pad zeros
                int len = chars.Length;
                if (len < 4)
                    chars = new string('0', (4 - len)) + chars;

                builder.Append(chars);
            }

            // A salt larger than the hex length leaves the block unrotated. Decode must be given
            // the same salt.
            return rotateStringLeft(builder.ToString(), salt);
        }


        /// <summary>
        /// Decodes the specified hex block to a ".Net" string using the specified salt for rotations.
        /// </summary>
        /// <param name="hexBlock">The hex block.</param>
        /// <param name="salt">The salt, which is the number of rotations to be made while decoding the hex block string.</param>
        /// <returns>The hex string converted to a string.</returns>
        public static string Decode(string hexBlock, int salt)
        {
            if (string.IsNullOrEmpty(hexBlock))
                return hexBlock;

            // Rotating right by the salt undoes the left rotation: "41004200" with salt 2 gives
            // back "00410042".
            hexBlock = rotateStringRight(hexBlock, salt);
            string lineStr;
            int i = 0;
            StringBuilder builder = new StringBuilder();
            do
            {
                // The block is read four digits at a time, so a length that is not a multiple of
                // four makes Substring throw. Decode does not catch this.
                lineStr = char.ConvertFromUtf32(int.Parse(hexBlock.Substring(i, 4), NumberStyles.AllowHexSpecifier));
                builder.Append(lineStr);
                i += 4;
            }
            while (i < hexBlock.Length);

            return builder.ToString();
        }


        /// <summary>
        /// Tries to decode the specified hex block to a ".Net" string using the specified salt for rotations.
        /// </summary>
        /// <param name="hexBlock">The hex block.</param>
        /// <param name="salt">The salt, which is the number of rotations to be made while decoding the hex block string.</param>
        /// <param name="decodedString">The hex string converted to a string.</param>
        /// <returns>A value indicating the success of the operation.</returns>
        public static bool TryDecode(string hexBlock, int salt, out string decodedString)
        {
            decodedString = string.Empty;

            try
            {
                // Unlike Decode, a null or empty block counts as a failure.
                if (string.IsNullOrEmpty(hexBlock))
                    return false;

                hexBlock = rotateStringRight(hexBlock, salt);
                string lineStr;
                int i = 0;
                StringBuilder builder = new StringBuilder();
                do
                {
                    lineStr = char.ConvertFromUtf32(int.Parse(hexBlock.Substring(i, 4), NumberStyles.AllowHexSpecifier));
                    builder.Append(lineStr);
                    i += 4;
                }
                while (i < hexBlock.Length);

                decodedString = builder.ToString();
                return true;
            }
            catch
            {
                // On any parse failure the output is reset, so callers never see a partially
                // decoded string.
                decodedString = string.Empty;
                return false;
            }
        }

        #endregion


        #region Private Methods

        /// <summary>
        /// Rotates the string value to the left by the specified number of rotations.
        /// </summary>
        /// <param name="s">The string value.</param>
        /// <param name="rotations">The number of rotations.</param>
        /// <returns>The rotated string.</returns>
        private static string rotateStringLeft(string s, int rotations)
        {
            if (string.IsNullOrEmpty(s))
                return s;

            if (s.Length < rotations)
                return s;

            return s.Substring(rotations) + s.Substring(0, rotations);
        }


        /// <summary>
        /// Rotates the string value to the right by the specified number of rotations.
        /// </summary>
        /// <param name="s">The string value.</param>
        /// <param name="rotations">The number of rotations.</param>
        /// <returns>The rotated string.</returns>
        private static string rotateStringRight(string s, int rotations)
        {
            if (string.IsNullOrEmpty(s))
                return s;

            //Mirrors rotateStringLeft, which leaves strings shorter than the rotations untouched
            if (s.Length < rotations)
                return s;

            // Rotating right by r equals rotating left by length minus r; for length 8 and r = 2
            // that is a left rotation by 6.
            return rotateStringLeft(s, s.Length - rotations);
        }

        #endregion
    }
}
