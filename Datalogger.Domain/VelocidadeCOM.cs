namespace Datalogger.Domain
{
    /// <summary>
    /// Representa as velocidades de comunicação com o gravador da série SL650.
    /// </summary>
    public enum VelocidadeCOM : byte
    {
        /// <summary>
        /// The byte codes 0–8 follow the baud rates in ascending order.
        /// </summary>
        Baud1200 = 0,
        Baud2400 = 1,
        Baud4800 = 2,
        Baud9600 = 3,
        Baud14400 = 4,
        Baud19200 = 5,
        Baud38400 = 6,
        Baud57600 = 7,
        Baud115200 = 8,
    }
}
