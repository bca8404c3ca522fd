// Processes one pending receipt: example <EmpresaId> <FEFechaAlta yyyy-MM-dd> <FECabId>
using System;
using System.Globalization;
using GeneXus.Programs;

new procesarcfe().execute(long.Parse(args[0]), DateTime.Parse(args[1], CultureInfo.InvariantCulture), long.Parse(args[2]), out string estado);
Console.WriteLine(estado);
