/*
 * On start, a Unity component passes a fixed string through AesEncryptor encryption, then
 * decryption, and logs each result.
 */
using System.Security.Cryptography;

using UnityEngine;

namespace ObvaTro
{
    public class ScriptSample: MonoBehaviour {
        private void Start() {
            string text = @"I love you... ";
            var encText = AesEncryptor.Encrypt(text);
            Debug.Log(@"encText = " + encText);

            // Decrypts the encrypted string produced above, not the original text.
            var decText = AesEncryptor.DecryptString(encText);
            Debug.Log(@"decText = " + decText);
        }


        private void Update() {
        }
    }
}
