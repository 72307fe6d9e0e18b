using System;
using System.Collections.Generic;
using System.IO;

namespace NSGUTIL
{
    // Fichero INI de Windows: cabeceras [Seccion] y lineas Clave=Valor
    public class IniFile
    {
        readonly string Path;

        public IniFile(string path)
        {
            Path = path;
        }

        public string Read(string Key, string Section)
        {
            List<string> lineas = Lineas();
            int linea = BuscaClave(lineas, Key, Section, out _);
            return linea < 0 ? "" : lineas[linea].Substring(lineas[linea].IndexOf('=') + 1).Trim();
        }

        public void Write(string Key, string Value, string Section)
        {
            List<string> lineas = Lineas();
            int linea = BuscaClave(lineas, Key, Section, out int finSeccion);
            if (linea >= 0)
            {
                lineas[linea] = Key + "=" + Value;
            }
            else if (finSeccion >= 0)
            {
                lineas.Insert(finSeccion, Key + "=" + Value);
            }
            else
            {
                lineas.Add("[" + Section + "]");
                lineas.Add(Key + "=" + Value);
            }
            File.WriteAllLines(Path, lineas);
        }

        // Lineas del fichero; ninguna si no existe
        List<string> Lineas()
        {
            return File.Exists(Path) ? new List<string>(File.ReadAllLines(Path)) : new List<string>();
        }

        // Linea de la clave dentro de su seccion, o -1; finSeccion: donde acaba la seccion (tras su ultima linea con texto), o -1 si no esta
        static int BuscaClave(List<string> lineas, string Key, string Section, out int finSeccion)
        {
            finSeccion = -1;
            bool dentro = false;
            for (int i = 0; i < lineas.Count; i++)
            {
                string texto = lineas[i].Trim();
                if (texto.StartsWith("[") && texto.EndsWith("]"))
                {
                    dentro = string.Equals(texto.Substring(1, texto.Length - 2).Trim(), Section, StringComparison.OrdinalIgnoreCase);
                    if (dentro)
                    {
                        finSeccion = i + 1;
                    }
                }
                else if (dentro && texto.Length > 0)
                {
                    finSeccion = i + 1;
                    int igual = texto.IndexOf('=');
                    if (igual > 0 && string.Equals(texto.Substring(0, igual).Trim(), Key, StringComparison.OrdinalIgnoreCase))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }
    }
}
