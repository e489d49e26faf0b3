using System.Collections.Generic;
using System.Linq;
using ALMETO.Domain.Circuit;
using ALMETO.Domain.Location;
using Datalogger.Domain;
using Xunit;

namespace Datalogger.Tests
{
    public class DataloggerTests
    {
        [Fact]
        public void Datalogger_StartsWithItsChannelsProbesAndMarkers()
        {
            var logger = new CircuitDatalogger();

            Assert.IsType<CanalRotacao>(logger.CanalRPM);
            Assert.IsType<CanalAnalogico>(logger.CanalTensaoBateria);
            Assert.IsType<CanalAnalogico>(logger.CanalPosChave);
            Assert.IsType<CanalGPS>(logger.CanalGPS);
            Assert.IsType<CanalAcelerometro>(logger.CanalAcelerometro);
            Assert.Empty(logger.CanaisVelocidade);
            Assert.Empty(logger.CanaisAnalogicos);
            Assert.Empty(logger.CanaisDigitais);
            // Exactly four probes are created, named Sonda WB 1 to 4. The other channel lists
            // start empty.
            Assert.Equal(new[] { "Sonda WB 1", "Sonda WB 2", "Sonda WB 3", "Sonda WB 4" }, logger.CanaisSondaWB.Select(c => c.Nome));
            Assert.Empty(logger.Marcacoes);

            var changed = new List<string>();
            logger.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            // A circuit with no points, elements or sectors is accepted.
            var circuit = new Circuit("Pista", 0, new GeoLocation[0], new int[0], new string[0], new int[0]);
            logger.Circuit = circuit;
            // Assigning the same circuit again raises nothing, so only one Circuit change is
            // recorded.
            logger.Circuit = circuit;

            Assert.Equal(new[] { "Circuit" }, changed);
        }

        [Fact]
        public void DataloggerConfig_HasItsDefaultsAndRaisesOnlyRealChanges()
        {
            var defaults = new DataloggerConfig();
            Assert.Equal(VelocidadeCOM.Baud4800, defaults.VelocidadeCOM1);
            Assert.Equal(VelocidadeCOM.Baud4800, defaults.VelocidadeCOM4);
            // Both wheel diameters default to 60.
            Assert.Equal(60.0, defaults.DiametroRoda1);
            Assert.Equal(60.0, defaults.DiametroRoda4);
            Assert.Equal((ushort)400, defaults.RPMDatalogger);
            Assert.Equal(InputCaptureConfig.Rotacao, defaults.TipoCaptura1);

            var config = new DataloggerConfig(650, 0.5m, 3, 100, VelocidadeCOM.Baud9600, VelocidadeCOM.Baud19200,
                VelocidadeCOM.Baud57600, VelocidadeCOM.Baud115200, 6, 10, 11, 12, 13, 8000);
            // The constructor stores its arguments as ushort, decimal, uint, uint, byte and
            // ushort.
            Assert.Equal(new object[] { (ushort)650, 0.5m, 3u, 100u, (byte)6, (ushort)8000 },
                new object[] { config.ModeloEquipamento, config.TempoColeta, config.NumeroArquivo, config.NumeroColetas, config.NumeroCilindros, config.RPMDatalogger });
            Assert.Equal(new[] { VelocidadeCOM.Baud9600, VelocidadeCOM.Baud19200, VelocidadeCOM.Baud57600, VelocidadeCOM.Baud115200 },
                new[] { config.VelocidadeCOM1, config.VelocidadeCOM2, config.VelocidadeCOM3, config.VelocidadeCOM4 });
            Assert.Equal(new byte[] { 10, 11, 12, 13 }, new[] { config.DentesRoda1, config.DentesRoda2, config.DentesRoda3, config.DentesRoda4 });

            var changed = new List<string>();
            config.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            config.DiametroRoda2 = 55;
            // Setting an equal value raises nothing.
            config.DiametroRoda2 = 55;
            config.TipoCaptura3 = InputCaptureConfig.Velocidade;
            // 8000 was already set by the constructor, so no event is raised.
            config.RPMDatalogger = 8000;

            Assert.Equal(new[] { "DiametroRoda2", "TipoCaptura3" }, changed);
        }
    }
}
