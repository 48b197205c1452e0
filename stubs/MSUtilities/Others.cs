// Stand-in for the maker's utility library: combo filling and string encryption.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace MSUtilities
{
    public static class Others
    {
        /// <summary>
        /// Fills the combo with one item per visible enum value, its Description shown, and selects
        /// the item of the given value (none when it is null).
        /// </summary>
        public static void LoadComboFromEnum(Type enumType, ComboBox combo, object selected)
        {
            combo.Items.Clear();
            foreach (object value in Enum.GetValues(enumType))
            {
                VisibleAttribute visible = EnumUtils.GetAttribute<VisibleAttribute>(value);
                if (visible != null && !visible.Value)
                    continue;
                int i = combo.Items.Add(new StringValuePair(EnumUtils.GetDescription(value), value));
                if (value.Equals(selected))
                    combo.SelectedIndex = i;
            }
        }

        /// <summary>
        /// AES with a key derived from the given one; the random IV leads the Base64 result.
        /// </summary>
        public static string Crypt(string text, string key)
        {
            using (Aes aes = CreateAes(key))
            {
                aes.GenerateIV();
                using (MemoryStream ms = new MemoryStream())
                {
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] plain = Encoding.UTF8.GetBytes(text);
                        cs.Write(plain, 0, plain.Length);
                    }
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }

        public static string Decrypt(string text, string key)
        {
            byte[] data = Convert.FromBase64String(text);
            using (Aes aes = CreateAes(key))
            {
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    byte[] plain = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }

        private static Aes CreateAes(string key)
        {
            Aes aes = Aes.Create();
            using (SHA256 sha = SHA256.Create())
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
            return aes;
        }
    }
}
