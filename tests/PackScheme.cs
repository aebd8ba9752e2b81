using System;

namespace Calmerix.Tests
{
    /// <summary>
    /// Elements name their pictures with pack URIs, a scheme that a WPF application registers
    /// when it starts. The tests register it the same way before they make elements.
    /// </summary>
    public abstract class WithPackScheme
    {
        static WithPackScheme()
        {
            if (!UriParser.IsKnownScheme("pack"))
                UriParser.Register(new GenericUriParser(GenericUriParserOptions.GenericAuthority), "pack", -1);
        }
    }
}
