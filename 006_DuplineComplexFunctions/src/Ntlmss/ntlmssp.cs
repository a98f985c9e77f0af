/*
 * Wraps functions of the native ntlmssp.dll that add or remove user accounts, passing strings as
 * UTF-16. Each native boolean result becomes a return value of true on success and false
 * otherwise.
 */
using System;
using System.Runtime.InteropServices;

namespace Ntlmss
{
   class Ntlmssp
   {
      /// <summary>
      /// CharSet.Unicode makes the marshaller pass the user name and password as wide strings.
      /// </summary>
      [DllImport("ntlmssp.dll", CharSet = CharSet.Unicode)]
      public static extern bool NTLMSetUserInfo(String pszUser, String pszPassword);

      [DllImport("ntlmssp.dll", CharSet = CharSet.Unicode)]
      public static extern bool NTLMEnumUser(uint index, char[] pszUser, ref int pcchUser);

      [DllImport("ntlmssp.dll", CharSet = CharSet.Unicode)]
      public static extern bool NTLMDeleteUser(String pszUser);

      /// <summary>
      /// Makes the same native call with the same arguments as SetTELNETUserAccount, so the two
      /// methods have identical effects.
      /// </summary>
      public bool SetFTPUserAccount(string UserName, string UserPasssword)
      {
         bool Result = false;

            if (NTLMSetUserInfo(UserName, UserPasssword) == false)
            {
               //Error
            }
            else
            {
               //UserName account have been set
               Result = true;
            }
         return (Result);
      }

      /// <summary>
      /// Like DelTELNETUserAccount, this only forwards the name to NTLMDeleteUser, and the caller
      /// gets no error detail beyond false.
      /// </summary>
      public bool DelFTPUserAccount(string UserName)
      {
         bool Result = false;

            if (NTLMDeleteUser(UserName) == false)
            {
               //Error
            }
            else
            {
               //UserName account have been deleted
               Result = true;
            }
         return (Result);
      }

      public bool SetTELNETUserAccount(string UserName, string UserPasssword)
      {
         bool Result = false;

            if (NTLMSetUserInfo(UserName, UserPasssword) == false)
            {
               //Error
            }
            else
            {
               //UserName account have been set
               Result = true;
            }
         return (Result);
      }

      public bool DelTELNETUserAccount(string UserName)
      {
         bool Result = false;

            if (NTLMDeleteUser(UserName) == false)
            {
               //Error
            }
            else
            {
               //UserName account have been deleted
               Result = true;
            }
         return (Result);
      }
   }
}
