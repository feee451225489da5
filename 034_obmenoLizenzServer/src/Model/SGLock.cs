/*
 * Exposes a hardware lock, reached over USB or LPT as the status codes show, through static
 * wrappers. Each wrapper first calls SglW32.dll and, if that call throws, repeats the same call
 * through SGLW64.dll. SGLock holds the status and parameter constants, the forwarding methods and
 * a managed TEA cipher. SglAuthent ties these together: it sends a random challenge via
 * SglAuthentA, checks the library's answer with SglTeaEncipher, and answers the library's own
 * challenge through SglAuthentB. SGLock_32 and SGLock_64 only declare the P/Invoke entry points
 * and hold no logic.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

#pragma warning disable 108, 1591 

namespace obmeno.LizenzServer.Model
{
    /// <summary>
    /// The constants below are int while the wrappers return uint. Because they are non-negative
    /// constants, comparisons like ret != SGL_SUCCESS work, and SglAuthent can return them from a
    /// uint method without a cast.
    /// </summary>
    public class SGLock
    {
        //Error Codes
        public const int SGL_SUCCESS = 0;
        /// <summary>
        /// Codes 1 to 10 report a missing lock, busy or failing LPT and USB ports, authentication
        /// problems and bad arguments; SGL_Return uses the same numbers.
        /// </summary>
        public const int SGL_DGL_NOT_FOUND = 1;
        public const int SGL_LPT_BUSY = 2;
        public const int SGL_LPT_OPEN_ERROR = 3;
        public const int SGL_NO_LPT_PORT_FOUND = 4;
        public const int SGL_AUTHENTICATION_REQUIRED = 5;
        public const int SGL_AUTHENTICATION_FAILED = 6;
        public const int SGL_FUNCTION_NOT_SUPPORTED = 7;
        public const int SGL_PARAMETER_INVALID = 8;
        public const int SGL_SIGNATURE_INVALID = 9;
        public const int SGL_USB_BUSY = 10;

        //Constants for parameter Category of function SglReadConfig
        public const int SGL_READ_CONFIG_LOCK_INFO = 0;
        /// <summary>
        /// The numbering is offset: series 2 is 1, series 3 is 2 and series 4 is 3, so a series
        /// number cannot be passed unchanged.
        /// </summary>
        public const int SGL_CONFIG_LOCK_SERIES_2 = 1;
        public const int SGL_CONFIG_LOCK_SERIES_3 = 2;
        public const int SGL_CONFIG_LOCK_SERIES_4 = 3;

        /// <summary>
        /// These values reuse 0 and 1 from the other constant groups, so a number's meaning depends
        /// on which group it is compared against.
        /// </summary>
        public const int SGL_CONFIG_INTERFACE_USB = 0;
        public const int SGL_CONFIG_INTERFACE_LPT = 1;

        /******************************************************************************
                                Functions to authenticate Lock
         *****************************************************************************/

        public static uint SglAuthentA(
                                [Out] uint[] AuhtentCode,
                                [In, Out] uint[] AppRandNum,
                                [In] uint[] LibRandNum)
        {
            // Any exception from the 32-bit entry point, such as the DLL failing to load into a
            // 64-bit process, leads to the same call through SGLW64.dll. Either library's status
            // code is returned unchanged.
            try
            {
                return SGLock_32.SglAuthentA(
                                            AuhtentCode,
                                            AppRandNum,
                                            LibRandNum);
            }
            catch (Exception exp)
            {
                    // An exception here is not caught and reaches the caller, so having neither
                    // library available surfaces as an exception rather than a status code.
                    return SGLock_64.SglAuthentA(
                                            AuhtentCode,
                                            AppRandNum,
                                            LibRandNum);
                }
        }

        public static uint SglAuthentB(
                                [Out] uint[] LibRandNum)
        {
            try
            {
                // Sends the application's answer to the library's challenge; SglAuthent calls it
                // only after encrypting the numbers that SglAuthentA returned.
                return SGLock_32.SglAuthentB(
                       LibRandNum);
            }
            catch (Exception exp)
            {   
                    return SGLock_64.SglAuthentB(
                       LibRandNum);
            }
        }

        public static uint SglAuthent(
                               [Out] uint[] AuthentCode)
        {
            // temp keeps the original random pair for the local check, while temp2 is the copy
            // that the library overwrites with its answer.
            uint[] temp = new uint[2];
            uint[] temp2 = new uint[2];
            uint[] appRandNum = new uint[2];
            // AuthentCode must hold at least 12 values. Elements 0 to 7 go to the library as its
            // authentication code and 8 to 11 form the 128-bit TEA key; a shorter array throws
            // IndexOutOfRangeException.
            uint[] appRandEnc = new uint[8];
            uint[] password = new uint[4];
            byte[] randomBytes = new byte[8];
            uint ret;
            uint i;

            for (i = 0; i < 8; i++)
                appRandEnc[i] = AuthentCode[i];

            for (i = 0; i < 4; i++)
                password[i] = AuthentCode[i + 8];

            // Eight cryptographically random bytes become two 32-bit challenge words, read in the
            // machine's byte order.
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                rng.GetBytes(randomBytes);
            temp[0] = BitConverter.ToUInt32(randomBytes, 0);
            temp[1] = BitConverter.ToUInt32(randomBytes, 4);
            temp2[0] = temp[0];
            temp2[1] = temp[1];
            // The library receives the challenge in temp2 and must write its TEA encryption back
            // there for the next check to pass. It also fills appRandNum with its own challenge.
            ret = SglAuthentA(appRandEnc, temp2, appRandNum);
            // Any native status other than success collapses to SGL_AUTHENTICATION_FAILED, so the
            // library's specific code is not passed on.
            if (ret != SGL_SUCCESS)
                return SGL_AUTHENTICATION_FAILED;

            // Encrypting in place works because SglTeaEncipher reads both input words into locals
            // before it writes the output.
            SglTeaEncipher(temp, temp, password);
            // A mismatch means the library's answer was not made with the key taken from
            // AuthentCode elements 8 to 11.
            if (temp[0] != temp2[0] || temp[1] != temp2[1])   // TEA encryption result from SafeGuard LocK is correct ?
                return SGL_AUTHENTICATION_FAILED;

            // Encrypts the library's challenge in place with the same key, and SglAuthentB then
            // hands the result back.
            SglTeaEncipher(appRandNum, appRandNum, password);         // Perform TEA encryption
            ret = SglAuthentB(appRandNum);
            if (ret != SGL_SUCCESS)
                return SGL_AUTHENTICATION_FAILED;

            // Success requires all three steps to pass in this order: the exchange, the local
            // comparison and the answer.
            return SGL_SUCCESS;
        }
        /*********************************************************
                                Functions to read Lock
         *********************************************************/
        public static uint SglSearchLock(
                                [Out] uint ProductId)
        {
            try
            {
                // ProductId is a by-value uint, so nothing is written back to the caller's
                // variable; the result comes only through the status code.
                return SGLock_32.SglSearchLock(
                           ProductId);
            }
            catch (Exception exp)
            {                
                    return SGLock_64.SglSearchLock(
                    ProductId);               
            }
        }

        public static uint SglReadSerialNumber(
                                [Out] uint ProductId,
                                [In] uint[] SerialNumber)
        {
            try
            {
                // SerialNumber is an array the native call uses for its data; the wrapper passes
                // it as is, without checking its length.
                return SGLock_32.SglReadSerialNumber(
                                ProductId,
                                SerialNumber);
            }
            catch (Exception exp)
            {
                return SGLock_64.SglReadSerialNumber(
                                ProductId,
                                SerialNumber);
            }
        }

        public static uint SglReadProductId(
                                [In] uint[] ProductIdPtr)
        {
            try
            {
                // As with the other wrappers, the uint result is a status code to compare with
                // SGL_SUCCESS, and data travels through the array argument.
                return SGLock_32.SglReadProductId(
                                ProductIdPtr);
            }
            catch(Exception exp)
            {
                return SGLock_64.SglReadProductId(
                                ProductIdPtr);
            }
        }

        public static uint SglWriteProductId(
                                [Out] uint OldProductId,
                                [Out] uint NewProductId)
        {
            try
            {
                // This wrapper changes the lock's contents, unlike the read wrappers around it,
                // and uses the same 32-bit-then-64-bit fallback.
                return SGLock_32.SglWriteProductId(
                                OldProductId,
                                NewProductId);
            }
            catch(Exception exp)
            {
            return SGLock_64.SglWriteProductId(
                                OldProductId,
                                NewProductId);

            }
        }

        public static uint SglReadConfig(
                                [Out] uint ProductId,
                                [Out] uint Category,
                                [In] uint[] Data)
        {
            try
            {
                // Category takes a value such as SGL_READ_CONFIG_LOCK_INFO.
                return SGLock_32.SglReadConfig(
                           ProductId,
                           Category,
                           Data);
            }
            catch (Exception exp)
            {
                return SGLock_64.SglReadConfig(
                           ProductId,
                           Category,
                           Data);
            }
        }

        public static uint SglReadData(
                                [Out] uint ProductId,
                                [Out] uint Address,
                                [Out] uint Count,
                                [In] uint[] Data)
        {
            try
            {
                // Address and Count are forwarded as they are. Data must be large enough for what
                // the native call needs, because the wrapper does not check its size.
                return SGLock_32.SglReadData(
                           ProductId,
                           Address,
                           Count,
                           Data);
            }
            catch (Exception exp)
            {
                return SGLock_64.SglReadData(
                           ProductId,
                           Address,
                           Count,
                           Data);
            }
        }

        public static uint SglWriteData(
                                [Out] uint ProductId,
                                [Out] uint Address,
                                [Out] uint Count,
                                [In] uint[] Data)
        {
            try
            {
                return SGLock_32.SglWriteData(
                           ProductId,
                           Address,
                           Count,
                           Data);
            }
            catch (Exception exp)
            {
            return SGLock_64.SglWriteData(
                           ProductId,
                           Address,
                           Count,
                           Data);
            }
        }

        public static uint SglReadCounter(
                                 [Out] uint ProductId,
                                 [Out] uint CntNum,
                                 [In] uint[] Data)
        {
            try
            {
                // SglReadCounter takes an array for Data, while SglWriteCounter below takes a
                // single uint.
                return SGLock_32.SglReadCounter(
                           ProductId,
                           CntNum,
                           Data);
            }
            catch (Exception exp)
            {
                return SGLock_64.SglReadCounter(
                           ProductId,
                           CntNum,
                           Data);
            }
        }

        public static uint SglWriteCounter(
                                 [Out] uint ProductId,
                                 [Out] uint CntNum,
                                 [Out] uint Data)
        {
            try
            {
                return SGLock_32.SglWriteCounter(
                           ProductId,
                           CntNum,
                           Data);
            }
            catch (Exception exp)
            {
                return SGLock_64.SglWriteCounter(
                           ProductId,
                           CntNum,
                           Data);
            }
        }

        public static uint SglCryptLock(
                                [Out] uint ProductId,
                                [Out] uint KeyNum,
                                [Out] uint CryptMode,
                                [Out] uint BlockCnt,
                                [In] uint[] Data)
        {
            try
            {
                // KeyNum, CryptMode and BlockCnt are forwarded unchanged; the native library alone
                // decides how Data is processed.
                return SGLock_32.SglCryptLock(
                           ProductId,
                           KeyNum,
                           CryptMode,
                           BlockCnt,
                           Data);
            }
            catch (Exception exp)
            {
                return SGLock_64.SglCryptLock(
                           ProductId,
                           KeyNum,
                           CryptMode,
                           BlockCnt,
                           Data);
            }
        }

        public static uint SglWriteKey(
                                [Out] uint ProductId,
                                [Out] uint KeyNum,
                                [In] uint[] Key)
        {
            try
            {
                // Key is passed as an array, and its length is not checked here.
                return SGLock_32.SglWriteKey(
                           ProductId,
                           KeyNum,
                           Key);
            }
            catch (Exception exp)
            {
            return SGLock_64.SglWriteKey(
                           ProductId,
                           KeyNum,
                           Key);
            }
        }
        /*********************************************************
              Implementation TEA (Tiny Encryption Algorithm)
         *********************************************************/

        public static void SglTeaEncipher(
                                [In] uint[] InData,
                                [Out] uint[] OutData,
                                [In] uint[] Key)
        {
            // TEA on a 64-bit block split into y and z, with a 128-bit key a to d, run for 32
            // rounds.
            uint y = InData[0];
            uint z = InData[1];
            uint sum = 0;
            uint delta = 0x9e3779b9;
            uint a = Key[0];
            uint b = Key[1];
            uint c = Key[2];
            uint d = Key[3];
            uint n = 32;

            // n-- compares before it decrements, so the body runs exactly 32 times, for n = 32
            // down to 1.
            while ((n--) != 0)
            {
                // uint addition wraps modulo 2^32 in the default unchecked context, and the cipher
                // relies on this; building with checked arithmetic would throw OverflowException
                // here.
                sum += delta;
                // Each round updates y from z and then z from the new y, so these two lines must
                // stay in this order.
                y += ((z << 4) + a) ^ (z + sum) ^ ((z >> 5) + b);
                z += ((y << 4) + c) ^ (y + sum) ^ ((y >> 5) + d);
            }

            // Outputs are written only after the loop, so OutData may be the same array as InData,
            // as SglAuthent uses it.
            OutData[0] = y;
            OutData[1] = z;
        }

        public static void SglTeaDecipher(
                                [In] uint[] InData,
                                [Out] uint[] OutData,
                                [In] uint[] Key)
        {
            uint y = InData[0];
            uint z = InData[1];
            // The starting sum is the value the encipher loop reaches after its 32 additions, and
            // it falls back to 0 by the end.
            uint sum = 0xC6EF3720;
            uint delta = 0x9e3779b9;
            uint a = Key[0];
            uint b = Key[1];
            uint c = Key[2];
            uint d = Key[3];
            uint n = 32;

            /* sum = delta<<5, in general sum = delta * n */
            while ((n--) != 0)
            {
                // Undoes one encipher round in reverse order: z first using the current y, then y
                // using the restored z, and only then lowers sum.
                z -= ((y << 4) + c) ^ (y + sum) ^ ((y >> 5) + d);
                y -= ((z << 4) + a) ^ (z + sum) ^ ((z >> 5) + b);
                sum -= delta;
            }

            OutData[0] = y;
            OutData[1] = z;
        }

    }

    /// <summary>
    /// No CallingConvention or CharSet is given, so the DllImport defaults apply to every entry
    /// point in this class.
    /// </summary>
    public class SGLock_32
    {
        /// <summary>
        /// The DLL is loaded on the first call to any method here. A missing DLL, or one of the
        /// wrong bitness, throws at that point, and the SGLock wrappers catch it.
        /// </summary>
        [DllImport("SglW32.dll")]
        public static extern uint SglAuthentA(
                                [Out] uint[] AuhtentCode,
                                [In, Out] uint[] AppRandNum,
                                [In] uint[] LibRandNum);

        [DllImport("SglW32.dll")]
        public static extern uint SglAuthentB(
                                [Out] uint[] LibRandNum);

        [DllImport("SglW32.dll")]
        public static extern uint SglSearchLock(
                                [Out] uint ProductId);

        [DllImport("SglW32.dll")]
        public static extern uint SglReadSerialNumber(
                                [Out] uint ProductId,
                                [In] uint[] SerialNumber);

        [DllImport("SglW32.dll")]
        public static extern uint SglReadProductId(
                                [In] uint[] ProductIdPtr);

        [DllImport("SglW32.dll")]
        public static extern uint SglWriteProductId(
                                [Out] uint OldProductId,
                                [Out] uint NewProductId);

        [DllImport("SglW32.dll")]
        public static extern uint SglReadConfig(
                                [Out] uint ProductId,
                                [Out] uint Category,
                                [In] uint[] Data);

        [DllImport("SglW32.dll")]
        public static extern uint SglReadData(
                                [Out] uint ProductId,
                                [Out] uint Address,
                                [Out] uint Count,
                                [In] uint[] Data);

        [DllImport("SglW32.dll")]
        public static extern uint SglWriteData(
                                [Out] uint ProductId,
                                [Out] uint Address,
                                [Out] uint Count,
                                [In] uint[] Data);

        [DllImport("SglW32.dll")]
        public static extern uint SglReadCounter(
                                 [Out] uint ProductId,
                                 [Out] uint CntNum,
                                 [In] uint[] Data);

        [DllImport("SglW32.dll")]
        public static extern uint SglWriteCounter(
                                 [Out] uint ProductId,
                                 [Out] uint CntNum,
                                 [Out] uint Data);

        [DllImport("SglW32.dll")]
        public static extern uint SglCryptLock(
                                [Out] uint ProductId,
                                [Out] uint KeyNum,
                                [Out] uint CryptMode,
                                [Out] uint BlockCnt,
                                [In] uint[] Data);

        [DllImport("SglW32.dll")]
        public static extern uint SglWriteKey(
                                [Out] uint ProductId,
                                [Out] uint KeyNum,
                                [In] uint[] Key);
    }

    /// <summary>
    /// Has the same signatures as SGLock_32 but binds to SGLW64.dll; the SGLock wrappers call it
    /// only from their catch blocks.
    /// </summary>
    public class SGLock_64
    {
        [DllImport("SGLW64.dll")]
        public static extern uint SglAuthentA(
                                [Out] uint[] AuhtentCode,
                                [In, Out] uint[] AppRandNum,
                                [In] uint[] LibRandNum);

        [DllImport("SGLW64.dll")]
        public static extern uint SglAuthentB(
                                [Out] uint[] LibRandNum);

        [DllImport("SGLW64.dll")]
        public static extern uint SglSearchLock(
                                [Out] uint ProductId);

        [DllImport("SGLW64.dll")]
        public static extern uint SglReadSerialNumber(
                                [Out] uint ProductId,
                                [In] uint[] SerialNumber);

        [DllImport("SGLW64.dll")]
        public static extern uint SglReadProductId(
                                [In] uint[] ProductIdPtr);

        [DllImport("SGLW64.dll")]
        public static extern uint SglWriteProductId(
                                [Out] uint OldProductId,
                                [Out] uint NewProductId);

        [DllImport("SGLW64.dll")]
        public static extern uint SglReadConfig(
                                [Out] uint ProductId,
                                [Out] uint Category,
                                [In] uint[] Data);

        [DllImport("SGLW64.dll")]
        public static extern uint SglReadData(
                                [Out] uint ProductId,
                                [Out] uint Address,
                                [Out] uint Count,
                                [In] uint[] Data);

        [DllImport("SGLW64.dll")]
        public static extern uint SglWriteData(
                                [Out] uint ProductId,
                                [Out] uint Address,
                                [Out] uint Count,
                                [In] uint[] Data);

        [DllImport("SGLW64.dll")]
        public static extern uint SglReadCounter(
                                 [Out] uint ProductId,
                                 [Out] uint CntNum,
                                 [In] uint[] Data);

        [DllImport("SGLW64.dll")]
        public static extern uint SglWriteCounter(
                                 [Out] uint ProductId,
                                 [Out] uint CntNum,
                                 [Out] uint Data);

        [DllImport("SGLW64.dll")]
        public static extern uint SglCryptLock(
                                [Out] uint ProductId,
                                [Out] uint KeyNum,
                                [Out] uint CryptMode,
                                [Out] uint BlockCnt,
                                [In] uint[] Data);

        [DllImport("SGLW64.dll")]
        public static extern uint SglWriteKey(
                                [Out] uint ProductId,
                                [Out] uint KeyNum,
                                [In] uint[] Key);

    }
}
