/*
 * Stand-in for Sunisoft.IrisSkin's SkinEngine (a skin renderer, not available here): holds its
 * settings and draws no skin.
 */
using System.ComponentModel;

namespace Sunisoft.IrisSkin
{
    public class SkinEngine : Component
    {
        public string SkinFile { get; set; }
        public bool SkinDialogs { get; set; }
    }
}
