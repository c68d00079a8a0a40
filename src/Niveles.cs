/*
 * Each instance is one element of the JSON array that Page1 deserializes. Json.NET fills the
 * properties by matching them to the response's key names.
 */
using System;

namespace Valraria
{
    public class Niveles
    {
        public DateTime Fecha { get; set; }
        public string Hora { get; set; }
        public string IdCentral { get; set; }
        public string IdRead { get; set; }
        public decimal Nivel { get; set; }
        public string Parametro { get; set; }
        public string ReadTime { get; set; }
        public string StringFecha { get; set; }
    }
}
