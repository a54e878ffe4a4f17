// Stand-in for the compact framework's lamp interface, which a page with a lamp implements.
namespace Talrelor.DALLENOR.CompactUtilities
{
    public interface ILamp
    {
        /// <summary>Whether the instrument's lamp is on.</summary>
        bool LampOn { get; set; }
    }
}
