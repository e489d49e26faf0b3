namespace Datalogger.Domain
{
    /// <summary>
    /// Representa informações contidas em cabeçalhos de arquivos armazenados na memória do dispositivo.
    /// </summary>
    internal class MemoryFileInfo
    {
    }
}
