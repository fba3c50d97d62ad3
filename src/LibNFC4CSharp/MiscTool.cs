/*
 * Gathers C-style helpers used across the library: byte copying, filling and comparing, array
 * slicing, reflection-based object comparison, byte-order conversion, AES and DES/3DES ECB
 * transforms, and random bytes. Every method is static and keeps no state, so calls can come in
 * any order. The copy and fill helpers work in place on the caller's array without their own range
 * checks. An out-of-range offset or size therefore throws IndexOutOfRangeException partway, after
 * some bytes were already written. The DES methods build their transforms through non-public
 * members of the crypto providers, found by name through reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace LibNFC4CSharp
{
    internal class MiscTool
    {
        /// <summary>
        /// Copies size bytes from src starting at offsets into dest starting at offsetd, lowest
        /// index first.
        /// </summary>
        public static void memcpy(ref byte[] dest, int offsetd, byte[] src, int offsets, int size)
        {
            for (int i = 0; i < size; i++)
            {
                dest[i + offsetd] = src[i + offsets];
            }
        }
        public static void memcpy(ref byte[] dest, byte[] src, int size)
        {
            for (int i = 0; i < size; i++)
            {
                dest[i] = src[i];
            }
        }
        public static void memset(ref byte[] m, byte value, int size)
        {
            for (int i = 0; i < size; i++) m[i] = value;
        }

        public static void memset(ref byte[] m, int offsize, byte value, int size)
        {
            for (int i = 0; i < size; i++) m[offsize + i] = value;
        }
        /// <summary>
        /// Generic fill for any element type; a reference-type value puts the same object into
        /// every slot.
        /// </summary>
        public static void memset<T>(T[] m, T value, int size)
        {
            for (int i = 0; i < size; i++)
            {
                m[i] = value;
            }
        }
        /// <summary>
        /// Returns the difference of the first unequal pair, as C's memcmp does: a[i] 0x10 against
        /// b[i] 0x20 gives -16, and 0 means the first length bytes match.
        /// </summary>
        public static int memcmp(byte[] a, byte[] b, int length)
        {
            int i = 0;
            while (i < length)
            {
                if (a[i] == b[i])
                {
                    i++;
                }
                else
                    return a[i] - b[i];
            }
            return 0;
        }
        /// <summary>
        /// Returns a new array from offset to the end; an offset equal to source.Length gives an
        /// empty array.
        /// </summary>
        public static byte[] SubBytes(byte[] source, int offset)
        {
            byte[] r = new byte[source.Length - offset];
            for (int i = 0; i < r.Length; i++)
                r[i] = source[offset + i];
            return r;
        }
        public static byte[] SubBytes(byte[] source, int startindex, int len)
        {
            byte[] r = new byte[len];
            for (int i = 0; i < len; i++)
                r[i] = source[startindex + i];
            return r;
        }
        /// <summary>
        /// 比较两个类类型是否相同（不支持list/array类型）
        /// </summary>
        /// <typeparam name="T">外界指定的类型</typeparam>
        /// <param name="oneT">待比较的泛型1</param>
        /// <param name="twoT">待比较的泛型2</param>
        /// <returns>返回 true:类型相同; 返回 false:类型不相同</returns>
        public static bool CompareType<T>(T oneT, T twoT)
        {
            // Both arguments must be non-null, since GetType is called on them. Two objects match
            // only when their types are equal and every public property matches. Value types and
            // strings are compared by Equals, and any other property is compared by a recursive
            // call.
            bool isEqual = true;

            // 1、获取类的类型
            Type oneType = oneT.GetType();
            Type twoType = twoT.GetType();

            // Beyond this point both property arrays come from one and the same type.
            if (!oneType.Equals(twoType))
            {
                return false;
            }

            // 2、获取类中的所有属性
            System.Reflection.PropertyInfo[] oneInfos = oneType.GetProperties();
            System.Reflection.PropertyInfo[] twoInfos = twoType.GetProperties();

            System.Reflection.FieldInfo[] fis = oneType.GetFields();     // 字段

            // 3、错误检查
            if (oneInfos.Length == 0 || twoInfos.Length == 0)
            {
                // A type with no public properties, such as one holding only fields, is reported
                // as different even when compared with itself.
                return false;
            }
            if (!oneInfos.Length.Equals(twoInfos.Length))
            {
                return false;
            }

            for (int i = 0; i < oneInfos.Length; i++)
            {
                string oneName = oneInfos[i].Name;
                string twoName = twoInfos[i].Name;

                object oneValue = oneInfos[i].GetValue(oneT, null);
                object twoValue = twoInfos[i].GetValue(twoT, null);

                // 4、判断是否是：struct结构独有的类型（值、字符）
                if ((oneInfos[i].PropertyType.IsValueType || oneInfos[i].PropertyType.Name.StartsWith("String"))
                    && (twoInfos[i].PropertyType.IsValueType || twoInfos[i].PropertyType.Name.StartsWith("String")))
                {
                    // Here both properties are value types or have a type name starting with
                    // "String". Their boxed values are compared with Equals, so 5 matches 5 and
                    // strings match by content.
                    if (oneName.Equals(twoName))
                    {
                        if (oneValue == null)
                        {
                            if (twoValue != null)
                            {
                                isEqual = false;
                                break;
                            }
                        }
                        else
                        {
                            if (twoValue != null)
                            {
                                if (!oneValue.Equals(twoValue))
                                {
                                    isEqual = false;
                                    break;
                                }
                            }
                            else if (twoValue == null)
                            {
                                isEqual = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        isEqual = false;
                        break;
                    }
                }
                else
                {
                    // 处理类嵌套问题(递归比对每一个类)
                    bool result = CompareType(oneValue, twoValue);
                    if (!result)
                    {
                        isEqual = result;
                        break;
                    }
                }
            }

            return isEqual;
        }


        /// <summary>
        /// 比较两个对象中所有公有成员变量是否相同
        /// </summary>
        /// <param name="obj1">第一个对象</param>
        /// <param name="obj2">第二个对象</param>
        /// <returns>如果相同返回 true，否则返回 false</returns>
        public static bool PublicInstanceFieldsEqual(object obj1, object obj2)
        {
            // 如果对象为空直接返回
            if (obj1 == null || obj2 == null)
            {
                return obj1 == obj2; // 如果两个都是 null，则返回 true；否则 false
            }

            // Unlike CompareType, this compares public instance fields and ignores properties.
            // Each pair goes through object.Equals, so an array field matches only when both
            // objects refer to the same array, not by content: two separate byte[]{1,2} differ.
            Type type1 = obj1.GetType();
            Type type2 = obj2.GetType();

            // 确保两个对象的类型相同
            if (type1 != type2)
            {
                return false;
            }

            // 获取类型中的所有公共实例字段
            System.Reflection.FieldInfo[] fields = type1.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);

            foreach (var field in fields)
            {
                object value1 = field.GetValue(obj1);//数组为null，或者没有装满数
                object value2 = field.GetValue(obj2);
                // 比较每个字段的值
                if (value1 == null)//null的时候没有GetHashCode方法
                {
                    if (value2 != null)
                    {
                        return false; // 只要有一个字段不相等，返回 false
                    }
                }
                else if (!value1.Equals(value2))
                {
                    return false;
                }
            }

            return true; // 所有字段都相等，返回 true
        }




        //htobe16/le16toh————主机端字节顺序转换成大端/小端，对应{2010, 0x01, 0x00},
        public static UInt16 htobe16(UInt16 data)
        {
            // On a little-endian host the two bytes swap, e.g. 0x1234 becomes 0x3412; on a
            // big-endian host the value is returned as it is.
            if (System.BitConverter.IsLittleEndian)
            {
                byte[] bbe1 = System.BitConverter.GetBytes(data);
                Array.Reverse(bbe1);
                return System.BitConverter.ToUInt16(bbe1, 0);
            }
            else
                return data;
        } 
        public static UInt16 be16toh(UInt16 data)
        {
            UInt16 result=0;
            // The same swap as htobe16, since reversing two bytes undoes itself.
            if (System.BitConverter.IsLittleEndian)
            {
                byte[] be2 = System.BitConverter.GetBytes(data);
                System.Array.Reverse(be2);
                result = System.BitConverter.ToUInt16(be2, 0);
                return result;
            }

            else
                return data;

        } 

          public static UInt32 htole32(UInt32 data)
        {
            byte[] bbe1 = System.BitConverter.GetBytes(data);
            // Little-endian hosts need no change; only a big-endian host reverses the four bytes,
            // e.g. 0x11223344 becomes 0x44332211.
            if (!System.BitConverter.IsLittleEndian)
            {

                Array.Reverse(bbe1);
                return System.BitConverter.ToUInt32(bbe1, 0);
            }

            else
                return data;

        }
        public static UInt32 le32toh(UInt32 data)
        {
            UInt32 result = 0;
            // Inverse of htole32, with the same swap on a big-endian host only.
            if (System.BitConverter.IsLittleEndian)
            {
                return (data);
            }
            else
            {
                byte[] be2 = System.BitConverter.GetBytes(data);
                System.Array.Reverse(be2);
                result = System.BitConverter.ToUInt32(be2, 0);
                return result;
            }
          
        }

          public static UInt16 htole16(UInt16 data)
        {
            byte[] bbe1 = System.BitConverter.GetBytes(data);
            // 16-bit form of htole32: 0x1234 becomes 0x3412 only on a big-endian host.
            if (!System.BitConverter.IsLittleEndian)
            {

                Array.Reverse(bbe1);
                return System.BitConverter.ToUInt16(bbe1, 0);
            }

            else
                return data;

        }
        public static UInt16 le16toh(UInt16 data)
        {
            UInt16 result = 0;
            // Inverse of htole16, swapping only on a big-endian host.
            if (System.BitConverter.IsLittleEndian)
            {
                return (data);
            }
            else
            {
                byte[] be2 = System.BitConverter.GetBytes(data);
                System.Array.Reverse(be2);
                result = System.BitConverter.ToUInt16(be2, 0);
                return result;
            }
          
        }


        public static byte[] Aes28Encrypt(byte[] source, byte[] key)
        {
            // AES in ECB mode with zero padding, each 16-byte block encrypted alone with no IV. A
            // 20-byte source is padded to 32 bytes of output, while a 16-byte source stays 16
            // bytes.
            if (source == null)
                return null;
            using (AesCryptoServiceProvider aes = new AesCryptoServiceProvider())
            {
                aes.KeySize = 128;
                aes.BlockSize = 128;
                aes.Mode = CipherMode.ECB;
                aes.Padding = PaddingMode.Zeros;
                // Assigning Key also sets KeySize from the key's length, so a 24- or 32-byte key
                // gives AES-192 or AES-256 despite the size set above.
                aes.Key = key;
                using (ICryptoTransform aesEncrypt = aes.CreateEncryptor())
                {
                    byte[] instr = source;
                    byte[] EncryptedStr = aesEncrypt.TransformFinalBlock(instr, 0, instr.Length);
                    aes.Clear();
                    return EncryptedStr;
                }
            }
        }
        public static byte[] Aes128Decrypt(byte[] source, byte[] key)
        {

            // Zero padding is not stripped on decryption, so the output has the input's length and
            // any zero bytes added at encryption stay at the end.
            if (source == null)
                return null;
            using (AesCryptoServiceProvider aes = new AesCryptoServiceProvider())
            {
                aes.KeySize = 128;
                aes.BlockSize = 128;
                aes.Mode = CipherMode.ECB;
                aes.Padding = PaddingMode.Zeros;
                aes.Key = key;
                using (ICryptoTransform desdecrypt = aes.CreateDecryptor())
                {
                    byte[] instr = source;
                    byte[] DecryptedStr = desdecrypt.TransformFinalBlock(instr, 0, instr.Length);
                    aes.Clear();
                    return DecryptedStr;
                }
            }

        }
        public static byte[] DES_ecb_encrypt(byte[] source, byte[] key)
        {

            // Only the first 8 bytes of key and of source are used, so the output is a single
            // 8-byte block; a shorter key or source throws.
            if (source == null)
                return null;
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            des.Padding = PaddingMode.None;
            byte[] realkey = new byte[8];
            MiscTool.memcpy(ref realkey, key, 8);
            des.KeySize = 64;

            // CryptoAPITransformMode and _NewEncryptor are non-public runtime members fetched by
            // name. Calling the factory directly hands realkey to the transform without the
            // weak-key check that the public CreateEncryptor applies.
            Type t = Type.GetType("System.Security.Cryptography.CryptoAPITransformMode");
            object enc = t.GetField("Encrypt",
                System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Instance |
                System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public |
                System.Reflection.BindingFlags.NonPublic).GetValue(t);

            System.Reflection.MethodInfo mi = des.GetType().GetMethod("_NewEncryptor",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            // The arguments are key, mode, IV, feedback size and direction; realkey also fills the
            // IV slot, which ECB does not use.
            ICryptoTransform desencrypt = (ICryptoTransform)mi.Invoke(des,
                new object[] { realkey, CipherMode.ECB, realkey, 0, enc });


            des.IV = new byte[8];
            des.Mode = CipherMode.ECB;
            byte[] instr = source;
            byte[] EncryptedStr = desencrypt.TransformFinalBlock(instr, 0, 8);
            desencrypt.Dispose(); des.Dispose();
            return EncryptedStr;

        }
        public static byte[] DES_ecb_decrypt(byte[] source, byte[] key)
        {
            if (source == null)
                return null;
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            des.Padding = PaddingMode.None;
            byte[] realkey = new byte[8];
            MiscTool.memcpy(ref realkey, key, 8);
            des.KeySize = 64;

            Type t = Type.GetType("System.Security.Cryptography.CryptoAPITransformMode");
            // Same non-public factory as in DES_ecb_encrypt; the Decrypt value passed last is what
            // makes this transform decrypt.
            object dec = t.GetField("Decrypt",
                System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Instance |
                System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public |
                System.Reflection.BindingFlags.NonPublic).GetValue(t);

            System.Reflection.MethodInfo mi = des.GetType().GetMethod("_NewEncryptor",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            ICryptoTransform desencrypt = (ICryptoTransform)mi.Invoke(des,
                new object[] { realkey, CipherMode.ECB, realkey, 0, dec });

            des.Mode = CipherMode.ECB;
            byte[] instr = source;
            // As in encryption, only source[0..7] is processed.
            byte[] DecryptedStr = desencrypt.TransformFinalBlock(instr, 0, 8);
            desencrypt.Dispose(); des.Dispose();
            return DecryptedStr;
        }
        public static byte[] DES3_ecb_encrypt(byte[] source, byte[] key)
        {

            // Unlike the single-DES methods, the whole key and the whole source are used, and a
            // null source throws instead of returning null.
            TripleDESCryptoServiceProvider des3 = new TripleDESCryptoServiceProvider();
            des3.Padding = PaddingMode.None;
            byte[] realkey = new byte[key.Length];
            key.CopyTo(realkey, 0);
            des3.KeySize = 192;

            Type t = Type.GetType("System.Security.Cryptography.CryptoAPITransformMode");
            object enc = t.GetField("Encrypt",
                System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Instance |
                System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public |
                System.Reflection.BindingFlags.NonPublic).GetValue(t);

            System.Reflection.MethodInfo mi = des3.GetType().GetMethod("_NewEncryptor",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            // null fills the IV slot, which ECB does not need.
            ICryptoTransform des3encrypt = (ICryptoTransform)mi.Invoke(des3,
                new object[] { realkey, CipherMode.ECB, null, 0, enc });


            des3.IV = new byte[8];
            des3.Mode = CipherMode.ECB;
            byte[] instr = source;
            byte[] EncryptedStr = des3encrypt.TransformFinalBlock(instr, 0, source.Length);
            des3encrypt.Dispose(); des3.Dispose();
            return EncryptedStr;


        }
        /// <summary>
        /// As in DES3_ecb_encrypt, the key is handed to the transform directly, so a key with two
        /// equal halves (such as all zeros) is taken too; it must be 16 or 24 bytes. With zero
        /// padding the source must be a whole number of 8-byte blocks.
        /// </summary>
        public static byte[] DES3_ecb_decrypt(byte[] source, byte[] key)
        {

            if (source == null)
                return null;
            using (TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider())
            {
                des.KeySize = 192;
                des.BlockSize = 64;
                des.Mode = CipherMode.ECB;
                des.Padding = PaddingMode.Zeros;
                Type t = Type.GetType("System.Security.Cryptography.CryptoAPITransformMode");
                object dec = t.GetField("Decrypt",
                    System.Reflection.BindingFlags.DeclaredOnly | System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public |
                    System.Reflection.BindingFlags.NonPublic).GetValue(t);
                System.Reflection.MethodInfo mi = des.GetType().GetMethod("_NewEncryptor",
                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                using (ICryptoTransform desdecrypt = (ICryptoTransform)mi.Invoke(des,
                    new object[] { key, CipherMode.ECB, null, 0, dec }))
                {
                    byte[] instr = source;
                    byte[] DecryptedStr = desdecrypt.TransformFinalBlock(instr, 0, instr.Length);
                    des.Clear();
                    return DecryptedStr;
                }
            }

        }
        public static byte[] GenerateRandomBytes(int byteCount)
        {
            // A byteCount of 0 yields an empty array and a negative one throws when the array is
            // created; otherwise every byte comes from the cryptographic random generator.
            Byte[] buffer = new Byte[byteCount];
            using (RNGCryptoServiceProvider R = new RNGCryptoServiceProvider())
            {
                R.GetBytes(buffer);
            }
            return buffer;
        }
    }
}
