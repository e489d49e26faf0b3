using System;
using System.Windows.Threading;
using ALMETO.Domain.Circuit;
using ALMETO.Domain.Location;
using Almeto.Wpf.Player;
using Datalogger.Domain;
using ValidationHelpers;

namespace Example
{
    /// <summary>
    /// Uses each library as a caller would and prints what it computes.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // A logger's channels: raw readings in, values between the samples out.
            var logger = new CircuitDatalogger { Nome = "Treino" };
            // With the default 0 to 5 range over 10 bits, 900 counts read about 4.399 and 1023
            // read 5.0. Halfway at 0.5 s that gives about 4.699 V.
            logger.CanalTensaoBateria.Add(0, 900);
            logger.CanalTensaoBateria.Add(1, 1023);
            var sonda = logger.CanaisSondaWB[0];
            // A probe stores readings divided by a hundred, so these are 1.00 and 1.47. At 0.25 s
            // that gives 1.00 + 0.25 × 0.47 = 1.1175.
            sonda.Add(0, 100);
            sonda.Add(1, 147);
            logger.CanalRPM.Add(0, 3000);
            logger.CanalRPM.Add(1, 5000);
            Console.WriteLine("Battery at 0.5 s: {0:F3} V", logger.CanalTensaoBateria[0.5]);
            Console.WriteLine("{0} at 0.25 s: {1:F4} lambda", sonda.Nome, sonda[0.25]);
            Console.WriteLine("RPM at 0.75 s: {0}", logger.CanalRPM[0.75]);

            logger.Marcacoes.Add(new Marcacao("Largada", 0));
            logger.Marcacoes.Add(new Marcacao("Volta 1", 92.5));
            // The first marker's MarcacaoAnterior is a separate marker outside the collection, not
            // null, so the loop can read its Descricao.
            foreach (var marcacao in logger.Marcacoes)
                Console.WriteLine("Marker '{0}' at {1} s follows '{2}'", marcacao.Descricao, marcacao.Instante, marcacao.MarcacaoAnterior.Descricao);

            // A circuit of five points in two elements and one sector.
            var path = new[] { Point(-23.7036m, -46.6997m), Point(-23.7010m, -46.6980m), Point(-23.6990m, -46.6950m), Point(-23.7000m, -46.6920m), Point(-23.7030m, -46.6960m) };
            var circuit = new Circuit("Pista", 4309, path, new[] { 3, 5 }, new[] { "Reta", "Curva" }, new[] { 5 });
            logger.Circuit = circuit;
            Console.WriteLine("Circuit '{0}' of {1} m, centre {2:F5}, {3:F5}", circuit.Name, circuit.Lenght, circuit.Center.Latitude.TotalAngle, circuit.Center.Longitude.TotalAngle);
            foreach (var element in circuit.Path)
                Console.WriteLine("  {0}: {1} points, {2:F1} m", element.ElementName, element.Count, element.TrackLength);
            Console.WriteLine("Logger '{0}' runs on '{1}'", logger.Nome, logger.Circuit.Name);

            // Device settings checked with the validation helpers.
            var config = new DataloggerConfig { RPMDatalogger = 12000 };
            // Both bounds are inclusive. 12000 is above 10000, so HasErrors is true and RangeError
            // is AboveRange.
            var rpm = ValidationFunctions.RangeValidation<ushort>(config.RPMDatalogger, 100, 10000);
            Console.WriteLine("RPMDatalogger {0} in 100..10000: errors {1} ({2})", config.RPMDatalogger, rpm.HasErrors, rpm.RangeError);
            // The default VelocidadeCOM1 is Baud4800, a named member, so this reports no error.
            Console.WriteLine("VelocidadeCOM1 {0} is a known baud rate: errors {1}", config.VelocidadeCOM1, ValidationFunctions.EnumValidation<VelocidadeCOM>(config.VelocidadeCOM1).HasErrors);

            // A replay of half a second, played until it stops by itself.
            var player = new PlayerViewModel(TimeSpan.Zero, TimeSpan.FromMilliseconds(500));
            var frame = new DispatcherFrame();
            // The handler is attached before Play and ends the frame only when IsPlaying turns
            // false.
            player.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == "IsPlaying" && !player.IsPlaying)
                    frame.Continue = false;
            };
            player.PlayCommand.Execute(null);
            Console.WriteLine("Playing: {0}", player.IsPlaying);
            // PushFrame runs the dispatcher loop on this thread until the handler clears Continue.
            // With no timeout, a player that never stops blocks here.
            Dispatcher.PushFrame(frame);
            // At the end of its range the player stops and rewinds, so this prints MinimumInstant
            // and a stopped state.
            Console.WriteLine("Player ended at {0}, stopped {1}", player.CurrentInstant, player.IsStoped);
        }

        private static GeoLocation Point(decimal latitude, decimal longitude)
        {
            return new GeoLocation(new Latitude(latitude), new Longitude(longitude));
        }
    }
}
