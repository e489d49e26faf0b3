namespace Datalogger.Domain
{
    /// <summary>
    /// Indica a natureza do sinal conectado a um determinado canal.
    /// </summary>
    /// <remarks>
    /// O datalogger captura esses dados atraves de eventos (bordas de subida/descida).
    /// Dependendo do tipo, o datalogger pode realizar medição de Rotação (ciclo/minuto)
    /// ou velocidade pelo roda.
    /// </remarks>
    public enum InputCaptureConfig : byte
    {
        /// <summary>
        /// O canal possui como entrada um sinal de um sensor de rotação.
        /// </summary>
        Rotacao = 0,
        /// <summary>
        /// O canal possui como entrada um sinal de um sensor de velocidade nas rodas.
        /// </summary>
        Velocidade = 1
    }
}
