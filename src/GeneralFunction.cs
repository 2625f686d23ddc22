/*
 * General helpers: cookies encrypted through clsCrypto with a 12-hour expiry, amounts in words
 * using the Indian thousand, lakh and crore grouping, small string tests, tag stripping, and RSA
 * encryption of text in fixed-size blocks. EncryptString and DecryptString are a pair. Their block
 * size, byte reversal and UTF-32 encoding must match, and both take the key size and the XML key.
 */
using System;
using System.Web;
using System.Security.Cryptography;
using System.Text;
using System.Collections;

/// <summary>
/// Summary description for GeneralFunction
/// </summary>
public class GeneralFunction
{
	public static void writeCookie(string name, string value)
    {
        HttpContext.Current.Response.Cookies[name].Value = clsCrypto.Encrypt(value);
        // Expiry is 12 hours after SystemDetails.GetCurrentDate, a UTC+2 clock.
        HttpContext.Current.Response.Cookies[name].Expires = SystemDetails.GetCurrentDate.AddHours(12);
    }

    public static string readCookie(string name)
    {
        if (HttpContext.Current.Request.Cookies[name] == null)
            return "";

        if (HttpContext.Current.Request.Cookies[name].Value == null)
            return "";

        return clsCrypto.Decrypt( HttpContext.Current.Request.Cookies[name].Value.Trim());
    }

    public static string NumToWords(double inputNumber)
    {
        // Format f2 with invariant culture always gives a '.' and two decimals, so 1250.5 becomes
        // "1250.50", which is split into 1250 and 50. A whole part outside int range throws
        // OverflowException.
        string inVal = inputNumber.ToString("f2", System.Globalization.CultureInfo.InvariantCulture);
        int RupeesVal = int.Parse(inVal.Split('.')[0]);
        int PaiseVal = int.Parse(inVal.Split('.')[1]);
        string outPutVal = NumbersToWords(RupeesVal);

        if (PaiseVal != 0)
        {
            // With paise, each " and" in the rupee words is removed so only the joining "and"
            // remains. For example, 1250.5 gives "One Thousand Two Hundred Fifty and Fifty Paise
            // Only".
            outPutVal = outPutVal.Replace(" and", "");
            outPutVal = outPutVal + " and " + NumbersToWords(PaiseVal) + " Paise";
        }

        return outPutVal + " Only";
    }

    private static string NumbersToWords(int inputNo)
    {
        if (inputNo == 0)
            return "Zero";

        int[] numbers = new int[4];
        int first = 0;
        int u, h, t;
        StringBuilder sb = new StringBuilder();

        if (inputNo < 0)
        {
            sb.Append("Minus ");
            inputNo = -inputNo;
        }

        String[] words0 = {"" ,"One ", "Two ", "Three ", "Four ", 
        "Five " ,"Six ", "Seven ", "Eight ", "Nine "};
        String[] words1 = {"Ten ", "Eleven ", "Twelve ", "Thirteen ", "Fourteen ", 
        "Fifteen ", "Sixteen ", "Seventeen ", "Eighteen ", "Nineteen "};
        String[] words2 = {"Twenty ", "Thirty ", "Forty ", "Fifty ", "Sixty ", 
        "Seventy ", "Eighty ", "Ninety "};
        String[] words3 = { "Thousand ", "Lakh ", "Crore " };

        // The number is split into units 0 to 999, thousands 0 to 99, lakhs 0 to 99 and crores, so
        // 12345678 gives 678, 45, 23 and 1.
        numbers[0] = inputNo % 1000; // units
        numbers[1] = inputNo / 1000;
        numbers[2] = inputNo / 100000;
        numbers[1] = numbers[1] - 100 * numbers[2]; // thousands
        numbers[3] = inputNo / 10000000; // crores
        numbers[2] = numbers[2] - 100 * numbers[3]; // lakhs

        for (int i = 3; i > 0; i--)
        {
            if (numbers[i] != 0)
            {
                first = i;
                break;
            }
        }
        for (int i = first; i >= 0; i--)
        {
            if (numbers[i] == 0) continue;
            u = numbers[i] % 10; // ones 
            t = numbers[i] / 10;
            h = numbers[i] / 100; // hundreds
            t = t - 10 * h; // tens
            if (h > 0) sb.Append(words0[h] + "Hundred ");
            if (u > 0 || t > 0)
            {
                // "and" comes before tens and ones when the same group has hundreds, or in the
                // units group after a higher group, so 1005 gives "One Thousand and Five".
                if (h > 0 || (i == 0 && first > 0)) sb.Append("and ");
                if (t == 0)
                    sb.Append(words0[u]);
                else if (t == 1)
                    sb.Append(words1[u]);
                else
                    sb.Append(words2[t - 2] + words0[u]);
            }
            if (i != 0) sb.Append(words3[i - 1]);

        }
        return sb.ToString().TrimEnd();
    }

    public static string reverseString(string value)
    {
        char[] charArray = value.ToCharArray();
        Array.Reverse(charArray);
        return new string(charArray);
    }

    public static string GetMinifiedContent(string txt)
    {
        // Each run of tags, with any whitespace after them, becomes one space, so "<p>Hi</p>
        // <b>x</b>" gives "Hi x" after Trim.
        System.Text.RegularExpressions.Regex rgx = new System.Text.RegularExpressions.Regex("(<.*?>\\s*)+", System.Text.RegularExpressions.RegexOptions.Singleline);

        return rgx.Replace(txt, " ").Trim();
    }

    public static bool checkIfnull(string str)
    {
        return str == null;
    }

    public static bool checkIfEmpty(string str)
    {
        return str == "";
    }

    public static string EncryptString(string inputString, int dwKeySize, string xmlString)
    {
        RSACryptoServiceProvider rsaCryptoServiceProvider = new RSACryptoServiceProvider(dwKeySize);

        rsaCryptoServiceProvider.FromXmlString(xmlString);

        int keySize = dwKeySize / 8;

        byte[] bytes = Encoding.UTF32.GetBytes(inputString);

        // The 42 bytes are the OAEP overhead with SHA-1, which Encrypt(..., true) uses. A 1024-bit
        // key gives 128-byte blocks carrying 86 bytes of data.
        int maxLength = keySize - 42;

        int dataLength = bytes.Length;

        int iterations = dataLength / maxLength;

        StringBuilder stringBuilder = new StringBuilder();

        // The loop runs iterations + 1 times. "abc" in UTF-32 is 12 bytes, so iterations is 0 and
        // one 12-byte chunk is encrypted; a length that is an exact multiple of maxLength ends
        // with a zero-length chunk.
        for (int i = 0; i <= iterations; i++)
        {
            byte[] tempBytes = new byte[(dataLength - maxLength * i > maxLength) ? maxLength : dataLength - maxLength * i];

            Buffer.BlockCopy(bytes, maxLength * i, tempBytes, 0, tempBytes.Length);

            byte[] encryptedBytes = rsaCryptoServiceProvider.Encrypt(tempBytes, true);

            // Each block is reversed before Base64, and blocks are joined without separators.
            // DecryptString relies on every block having the same Base64 length.
            Array.Reverse(encryptedBytes);

            stringBuilder.Append(Convert.ToBase64String(encryptedBytes));
        }

        return stringBuilder.ToString();
    }

    public static string DecryptString(string inputString, int dwKeySize, string xmlString)
    {
        RSACryptoServiceProvider rsaCryptoServiceProvider = new RSACryptoServiceProvider(dwKeySize);

        rsaCryptoServiceProvider.FromXmlString(xmlString);

        // This is the Base64 length of one key-sized block, 4 chars per 3 bytes rounded up, so 128
        // bytes gives 172.
        int base64BlockSize = ((dwKeySize / 8) % 3 != 0) ? (((dwKeySize / 8) / 3) * 4) + 4 : ((dwKeySize / 8) / 3) * 4;

        int iterations = inputString.Length / base64BlockSize;

        ArrayList arrayList = new ArrayList();

        for (int i = 0; i < iterations; i++)
        {
            byte[] encryptedBytes = Convert.FromBase64String(inputString.Substring(base64BlockSize * i, base64BlockSize));

            // This undoes the reversal from EncryptString. xmlString must include the private key
            // for Decrypt to work.
            Array.Reverse(encryptedBytes);

            arrayList.AddRange(rsaCryptoServiceProvider.Decrypt(encryptedBytes, true));
        }

        return Encoding.UTF32.GetString((byte[])arrayList.ToArray(typeof(byte)));
    }
}
