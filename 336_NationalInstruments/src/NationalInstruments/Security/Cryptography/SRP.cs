/*
 * Implements SRP password-authentication math on Mono BigInteger values, with every hash done by
 * one shared static SHA-1 instance. A client derives x from the salt and credentials, v from x,
 * and A from a random a. A server derives B from v and a random b. Both sides compute u from A and
 * B and k from N and g, then reach the same secret through Sc or Ss. K turns that secret into key
 * bytes, and Mc and Ms build the proof hashes each side sends, so each step needs values from the
 * steps before it.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace NationalInstruments.Security.Cryptography
{
    public class SRP
    {

        /// <summary>
        /// Every method that hashes uses this instance, so each H in this class is SHA-1 with a
        /// 20-byte output.
        /// </summary>
        private static SHA1 SHA = new SHA1Managed();

        public static Mono.Math.BigInteger Random(int bits)
        {
            return Mono.Math.BigInteger.GenerateRandom(bits);
        }

        /// <summary>
        /// Client secret exponent of 512 random bits, used later in A and Sc.
        /// </summary>
        public static Mono.Math.BigInteger a()
        {
            return Random(512);
        }

        /// <summary>
        /// Server secret exponent of 512 random bits, used later in B and Ss.
        /// </summary>
        public static Mono.Math.BigInteger b()
        {
            return Random(512);
        }

        //A = g^a % N
        public static Mono.Math.BigInteger A(Mono.Math.BigInteger N
            ,Mono.Math.BigInteger g,Mono.Math.BigInteger a)
        {
            if(N==null || g==null || a==null)
            {
                throw new ArgumentNullException();
            }
            return g.ModPow(a,N);
        }

        //B = k*v+g^b % N
        public static Mono.Math.BigInteger B(Mono.Math.BigInteger N,Mono.Math.BigInteger g,Mono.Math.BigInteger v,Mono.Math.BigInteger b)
        {
            if(N==null || g==null || v==null || b==null)
            {
                throw new ArgumentNullException();
            }
            // k is recomputed from N and g on each call, and the sum of k*v and g^b mod N is
            // reduced once more so the result stays below N.
            return ((k(N,g) * v) + (g.ModPow(b,N))) % N;

        }

        //u = H(A,B)
        public static Mono.Math.BigInteger u(Mono.Math.BigInteger A,Mono.Math.BigInteger B)
        {
            if(A==null || B==null)
            {
                throw new ArgumentNullException();
            }
            // Unlike k, u hashes the bytes of A and B directly, without padding either to the
            // length of N.
            var a = A.GetBytes();
            var b = B.GetBytes();

            byte[] buf = a.Concat(b).ToArray();

            return new Mono.Math.BigInteger(SHA.ComputeHash(buf));
        }

        //k = H(N,PAD(g))
        public static Mono.Math.BigInteger k(Mono.Math.BigInteger N , Mono.Math.BigInteger g)
        {
            if(N==null || g==null)
            {
                throw new ArgumentNullException();
            }
            var n=N.GetBytes();
            var _g=g.GetBytes();

            // Left-pads g with zeros to the byte length of N. For a 128-byte N and g = 2, the
            // array grows to 128 bytes, the single byte moves to index 127, and indexes 0 to 126
            // are cleared. A g that is already as long is used unchanged.
            var gl = _g.Length;
            if(gl<n.Length)
            {
                Array.Resize(ref _g,n.Length);
                Array.Copy(_g,0,_g,_g.Length-gl,gl);
                Array.Clear(_g,0,_g.Length-gl);

            }
            byte[] buf = n.Concat(_g).ToArray();

            return new Mono.Math.BigInteger(SHA.ComputeHash(buf));
        }

        //x = H(s,H(I,":",p)
        public static Mono.Math.BigInteger x(byte[] salt,string username,string password)
        {
            if(salt==null)
                throw new ArgumentNullException();
            // A null username or password is hashed as if it were empty.
            if(username==null) username="";
            if(password==null) password="";
            var useInfo = Encoding.UTF8.GetBytes(username+":"+password);

            // The outer hash covers the salt followed by the 20-byte inner hash of
            // "username:password".
            var useH = salt.Concat(SHA.ComputeHash(useInfo)).ToArray();

            return new Mono.Math.BigInteger(SHA.ComputeHash(useH));
        }

        //S_c = (B + k*(N - g^x))^(a+u*x) % N
        public static Mono.Math.BigInteger Sc(Mono.Math.BigInteger N
            ,Mono.Math.BigInteger g,Mono.Math.BigInteger B,Mono.Math.BigInteger k,Mono.Math.BigInteger x
            ,Mono.Math.BigInteger a,Mono.Math.BigInteger u)
        {
            if(N==null||g==null||B==null||k==null|| x==null||a==null||u==null)
            {
                throw new ArgumentNullException();
            }
            // Rejects any B that is a multiple of N, including zero, before any exponentiation.
            if((B % N) == 0u)
            {
                throw new ArgumentException("B % N must not be zero", "B");
            }
            // Because g^x mod N is below N, N minus it is positive. Only k times that term is
            // reduced mod N before B is added, and the resulting base is raised to a+u*x mod N.
            return (B+k*(N - g.ModPow(x,N))%N).ModPow(a+u*x , N);
        }

        [Obsolete("call Sc instead")]
        public static Mono.Math.BigInteger S(Mono.Math.BigInteger N
            ,Mono.Math.BigInteger g,Mono.Math.BigInteger B,Mono.Math.BigInteger k,Mono.Math.BigInteger x
            ,Mono.Math.BigInteger a,Mono.Math.BigInteger u)
        {
            return Sc(N,g,B,k,x,a,u);
        }

        //S_s = (A*v^u) ^ b % N
        public static Mono.Math.BigInteger Ss(Mono.Math.BigInteger N
            ,Mono.Math.BigInteger A,Mono.Math.BigInteger v,Mono.Math.BigInteger u,Mono.Math.BigInteger b)
        {
            if(N==null||A==null||v==null||u==null||b==null)
            {
                throw new ArgumentNullException();
            }
            // Same guard as in Sc, applied here to the client value A.
            if((A % N) == 0u)
            {
                throw new ArgumentException("A % N must not be zero", "A");
            }
            // v^u is reduced mod N before it is multiplied by A, and the final ModPow reduces the
            // product.
            return (A*v.ModPow(u,N)).ModPow(b,N);
        }

        // K = H(S)
        public static byte[] K(Mono.Math.BigInteger S)
        {
            if(S==null)
            {
                throw new ArgumentNullException();
            }
            // Key bytes come from MGF1 built on the shared SHA-1 instance and fed the bytes of S.
            var hash = new MGF1CryptoServiceProvider(SHA);

            return hash.ComputeHash(S.GetBytes());
        }

        // M_c = H( H(N) xor H(g) , H(username) , salt , A , B , K )
        public static byte[] Mc(Mono.Math.BigInteger N
            ,Mono.Math.BigInteger g,string username,byte[] salt,Mono.Math.BigInteger A,Mono.Math.BigInteger B,byte[] K)
        {
            if(N==null||g==null|| salt==null|| A==null|| B==null|| K==null)
            {
                throw new ArgumentNullException();
            }
            if(username==null)
            {
                username="";
            }

            // Both hashes are 20 bytes long, so the length check in XorByteArras always passes
            // here.
            var hashN= SHA.ComputeHash(N.GetBytes());
            var hashGN= SHA.ComputeHash(g.GetBytes());

            var array= XorByteArras(hashN,hashGN);

            // Parts are appended in a fixed order: the xor of the two hashes, the username hash,
            // the salt, A, B, then K. The other side must concatenate in the same order to get a
            // matching proof.
            array = array.Concat(SHA.ComputeHash(Encoding.UTF8.GetBytes(username))).ToArray();

            array= array.Concat(salt).ToArray();

            array= array.Concat(A.GetBytes()).ToArray();

            array= array.Concat(B.GetBytes()).ToArray();

            array= array.Concat(K).ToArray();

            array= SHA.ComputeHash(array);

            return array;
        }

        [Obsolete("call Mc instead")]
        public static byte[] M(Mono.Math.BigInteger N
            ,Mono.Math.BigInteger g,string username,byte[] salt,Mono.Math.BigInteger A,Mono.Math.BigInteger B,byte[] K)
        {
            return Mc(N,g,username,salt,A,B,K);
        }

        // M_s = H(A,M_c,K)
        public static byte[] Ms(Mono.Math.BigInteger A , byte[] M , byte[] K)
        {
            if(A==null || M==null || K==null)
            {
                throw new ArgumentNullException();
            }
            // Hashes A, then the client proof M, then K, in that order.
            byte[] array= A.GetBytes();

            array= array.Concat(M).ToArray();

            array= array.Concat(K).ToArray();

            array= SHA.ComputeHash(array);

            return array;
        }

        /// <summary>
        /// Verifier computed from x in the same form as A, with x as the exponent; B and Ss take it
        /// as v.
        /// </summary>
        public static Mono.Math.BigInteger v(Mono.Math.BigInteger N,Mono.Math.BigInteger g,Mono.Math.BigInteger x)
        {
            if(N==null || g==null || x==null)
            {
                throw new ArgumentNullException();
            }
            return g.ModPow(x , N);
        }

        [Obsolete("call v instead")]
        public static Mono.Math.BigInteger V(Mono.Math.BigInteger N,Mono.Math.BigInteger g,Mono.Math.BigInteger x)
        {
            return v(N,g,x);
        }

        private static byte[] XorByteArras(byte [] array1, byte[] array2)
        {
            if(array1 ==null || array2==null) throw new ArgumentNullException();
            // Throws on empty arrays or unequal lengths; otherwise it returns a new array holding
            // the byte-by-byte xor.
            if(array1.Length==0||array1.Length!=array2.Length) throw new ArgumentOutOfRangeException();

            var array = new byte[array1.Length];

            for(int i=0;i<array1.Length;i++)
            {
                array[i]=(byte)(array1[i]^array2[i]);
            }
            return array;
        }
    }
}
