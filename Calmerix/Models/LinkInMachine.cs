namespace Calmerix.Models
{
    using System;

    /// <summary>
    /// An axis fed by a power supply of its machine.
    /// </summary>
    [Serializable]
    public class LinkInMachine
    {
        public LinkInMachine(int idAxis, int idPowerSupply, int idLink)
        {
            IdAxis = idAxis;
            IdPowerSupply = idPowerSupply;
            IdLink = idLink;
        }

        public int IdAxis { get; private set; }

        public int IdPowerSupply { get; private set; }

        public int IdLink { get; private set; }
    }
}
