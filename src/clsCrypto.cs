using System.Web;
using TechUtilities;

/// <summary>
/// Summary description for clsCrypto
/// </summary>
public class clsCrypto
{
    /// <summary>
    /// Cookie writers and readers rely on Encrypt and Decrypt being exact inverses.
    /// </summary>
    public static string Encrypt(string i)
    {
        return Crypto.Encrypt(i);
    }

    public static string Decrypt(string i)
    {
        return Crypto.Decrypt(i);
    }
}
