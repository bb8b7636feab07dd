using System;

namespace IxdeRix.Greetd.ApiClient.Models
{
    public class SignIn
    {
        public Guid MemberId { get; }

        /// <summary>
        /// The JPEG photo taken at the sign-in or sign-out.
        /// </summary>
        public byte[] Photo { get; }

        /// <summary>
        /// True for a sign-in, false for a sign-out.
        /// </summary>
        public bool IsSignIn { get; }

        public SignIn(Guid memberId, byte[] photo, bool isSignIn)
        {
            MemberId = memberId;
            Photo = photo;
            IsSignIn = isSignIn;
        }
    }
}
