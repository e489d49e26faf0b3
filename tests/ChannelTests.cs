using System;
using System.Collections.Specialized;
using Datalogger.Domain;
using Xunit;

namespace Datalogger.Tests
{
    public class ChannelTests
    {
        [Fact]
        public void Canal_ReadsTheNearestSampleAndRefusesBadInput()
        {
            var canal = new Canal();
            canal.Add(0, "a");
            canal.Add(1, "b");

            // A read takes the nearest sample. At a tie, such as 0.5 between 0 and 1, the earlier
            // sample wins.
            Assert.Equal("a", canal[0.4]);
            Assert.Equal("a", canal[0.5]);
            Assert.Equal("b", canal[0.6]);
            // Past the last instant the last sample is returned.
            Assert.Equal("b", canal[7]);
            // Instants may not go back: 0.5 after 1 is refused.
            Assert.Throws<ArgumentException>(() => canal.Add(0.5, "c"));
            // The instant and value arrays must be the same length.
            Assert.Throws<ArgumentException>(() => new Canal(new[] { 0.0, 1.0 }, new[] { "a" }));
        }

        [Fact]
        public void CanalDigital_ReadsTheNearestState()
        {
            IGenericCanal<bool> canal = new CanalDigital(new[] { 0.0, 1.0, 2.0 }, new[] { false, true, false });

            // 1.4 is nearest to 1.0, which is true. 1.6 is nearest to 2.0, which is false.
            Assert.True(canal[1.4]);
            Assert.False(canal[1.6]);
        }

        [Fact]
        public void InterpolableChannel_BlendsTheTwoSamplesAroundTheInstant()
        {
            var canal = new CanalSonda(new[] { 0.0, 1.0, 2.0 }, new[] { 0.0, 10.0, 0.0 });

            // Linear blend between neighbours: 0.9 lies 90% of the way from 0 to 10, which gives
            // 9.
            Assert.Equal(9.0, (double)canal[0.9], 9);
            Assert.Equal(5.0, (double)canal[1.5], 9);
            Assert.Equal(10.0, (double)canal[1.0], 9);
            // Before the first sample the first two are extended: at -0.5, 0 - 0.5 × 10 = -5.
            Assert.Equal(-5.0, (double)canal[-0.5], 9);
            // After the last sample the last value is held rather than extended, which gives 0,
            // not -10.
            Assert.Equal(0.0, (double)canal[3.0], 9);
            // An empty channel reads 0.
            Assert.Equal(0.0, (double)new CanalSonda()[1.0]);
        }

        [Fact]
        public void CanalAnalogico_MapsCountsToUnitsAndRescalesOnNewSettings()
        {
            var canal = new CanalAnalogico();
            canal.Add(0, 0);
            canal.Add(1, 1023);
            var resets = 0;
            canal.CollectionChanged += (s, e) => resets += e.Action == NotifyCollectionChangedAction.Reset ? 1 : 0;

            // The defaults map counts 0..1023 to 0..5, so 1023 reads 5 and the blend at 0.5 reads
            // 2.5.
            Assert.Equal(5.0, (double)canal[1], 9);
            Assert.Equal(2.5, (double)canal[0.5], 9);

            // With the range 2..10, count 0 reads 2 and count 1023 reads 10.
            canal.MaximoValorUnidade = 10;
            canal.MinimoValorUnidade = 2;
            Assert.Equal(2.0, (double)canal[0], 9);
            Assert.Equal(10.0, (double)canal[1], 9);

            canal.ResolucaoBits = 12;
            // At 12 bits full scale becomes 4095, so 1023 counts read 2 + 8 × 1023 / 4095 ≈ 3.998.
            Assert.Equal(2.0 + 8.0 * 1023 / 4095, (double)canal[1], 9);
            // Each of the three setting changes raises exactly one Reset.
            Assert.Equal(3, resets);
        }

        [Fact]
        public void CanalSonda_StoresReadingsDividedByAHundred()
        {
            var canal = new CanalSonda();
            canal.Add(0, 147);

            Assert.Equal(1.47, (double)canal[0], 9);
        }

        [Fact]
        public void CanalRotacaoAndCanalVelocidade_RescaleOnANewCount()
        {
            var rotacao = new CanalRotacao();
            rotacao.Add(0, 3000);
            var velocidade = new CanalVelocidade();
            velocidade.Add(0, 100);

            // A new count rescales readings already stored: 3000 becomes 1500 and 100 becomes 50.
            rotacao.NumeroCilindros = 8;
            velocidade.NumeroDentes = 20;

            Assert.Equal((ushort)1500, rotacao[0]);
            Assert.Equal((ushort)50, velocidade[0]);
        }

        [Fact]
        public void CanalRotacaoVelocidade_ConvertsBetweenFrequencyAndSpeed()
        {
            var canal = new CanalRotacaoVelocidade();
            canal.Add(0, 10);

            // In speed mode, a reading of 10 fits π × diameter × reading / teeth with the default
            // diameter of 60 and one tooth: 600π.
            canal.IsVelocidade = true;
            Assert.Equal(600 * Math.PI, (double)canal[0], 9);
            canal.IsVelocidade = false;
            Assert.Equal(10.0, (double)canal[0], 9);

            // Two teeth halve the frequency reading, from 10 to 5.
            canal.NumeroDentes = 2;
            Assert.Equal(5.0, (double)canal[0], 9);
            canal.IsVelocidade = true;
            // A doubled diameter cancels the halving by two teeth, giving 600π again.
            canal.DiametroRoda = 120;
            Assert.Equal(600 * Math.PI, (double)canal[0], 9);
        }

        [Fact]
        public void CanalGPS_InterpolatesEachCoordinate()
        {
            var canal = new CanalGPS();
            canal.Add(0, new GPSPack(0, 0, 100, 5, 1));
            canal.Add(1, new GPSPack(1, 2, 200, 6, 2));

            // Latitude, longitude and altitude are blended: at 0.25 that is 0.25, 0.5 and 125.
            var pack = (GPSPack)canal[0.25];

            Assert.Equal(0.25m, pack.Latitude);
            Assert.Equal(0.5m, pack.Longitude);
            Assert.Equal(125m, pack.Altitude);
            // The satellite count is not blended. It comes from the earlier sample.
            Assert.Equal(5, pack.NumSatelites);

            // A second sample at an existing instant is the one read there.
            canal.Add(1, new GPSPack(3, 3, 300, 7, 3));
            Assert.Equal(3m, ((GPSPack)canal[1]).Latitude);
        }

        [Fact]
        public void CanalAcelerometro_InterpolatesEachAxisAndTakesTheLaterOfTwoSamplesAtOneInstant()
        {
            var canal = new CanalAcelerometro();
            canal.Add(0, new AccelerometerPack(0, 0, 1));
            canal.Add(1, new AccelerometerPack(1, 2, 1));
            canal.Add(1, new AccelerometerPack(3, 3, 3));

            var pack = (AccelerometerPack)canal[0.5];

            Assert.Equal(new[] { 0.5m, 1m, 1m }, new[] { pack.XAxis, pack.YAxis, pack.ZAxis });
            Assert.Equal(3m, ((AccelerometerPack)canal[1]).XAxis);
        }

        [Fact]
        public void AccelerometerPack_ComposesForceAndQuadrantAngles()
        {
            var pack = new AccelerometerPack(3, 4, 0);
            // The force is the vector length: √(3² + 4²) = 5.
            Assert.Equal(5.0, (double)pack.ComposedForce, 9);
            Assert.Equal(Math.Atan2(4, 3), (double)pack.ComposedXYAngle, 9);

            var atRest = new AccelerometerPack(0, 0, 1);
            // A pure Z reading gives π/2 in both the XZ and YZ planes.
            Assert.Equal(Math.PI / 2, (double)atRest.ComposedXZAngle, 9);
            Assert.Equal(Math.PI / 2, (double)atRest.ComposedYZAngle, 9);

            // The angles cover the full circle: -X reads π and +X reads 0.
            Assert.Equal(Math.PI, (double)new AccelerometerPack(-1, 0, 0).ComposedXYAngle, 9);
            Assert.Equal(0.0, (double)new AccelerometerPack(1, 0, 0).ComposedXYAngle, 9);
        }
    }
}
