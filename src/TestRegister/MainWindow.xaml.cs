using JalviRen;
using NSGUTIL;
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using static System.Net.WebRequestMethods;

namespace TestRegister
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        string IdComercio = "YOUR_COMMERCE_ID";
        string myUrl = "http://registerserver.example/TechAPI/api/";

        string equipoSystem = System.Environment.MachineName;
        string usuarioSystem = System.Environment.UserName;

        string tokenRegedit = "";
        string tokenFolder = "";

        bool ModoAuto = false;

        public MainWindow()
        {
            InitializeComponent();
            ConfiguracionGeneral();

        }

        /// <summary>
        /// Resets the UI, loads the stored registration number (empty means DEMO) and generates the
        /// fallback tokens.
        /// </summary>
        void ConfiguracionGeneral()
        {
            stcReiniciarLicencias.Visibility = Visibility.Collapsed;
            stcTech.Visibility = Visibility.Collapsed;
            BotOpcionReinciarLicencias.Visibility = Visibility.Collapsed;
            imgRueda.Visibility = Visibility.Hidden;
            lblEmpresa.Text = "";
            lblLicencias.Text = "";
            lblProceso.Content = "";
            JalviRen.RegEdit reg = new RegEdit();
            string estadoregister= reg.Read_Registry("Register");
            if(string.IsNullOrEmpty(estadoregister))
            { clNumeroRegistro.Text = "DEMO"; } else { clNumeroRegistro.Text = estadoregister; }

            // Auto mode only runs for a non-DEMO number when any command-line argument is passed.
            // It starts before the tokens below are generated, so tokenRegedit and tokenFolder are
            // still empty during that call.
            if (!clNumeroRegistro.Text.ToUpper().Equals("DEMO"))
            {
                string[] args = Environment.GetCommandLineArgs();
                if (args.Length > 1)
                {
                    ModoAuto = true;
                    Verificar();
                }
            }

            // Next excludes its upper bound, so the registry token is 1000–19999 and the folder
            // token 20000–29999. The two ranges never overlap.
            const int min = 1000;
            const int max = 20000;
            Random rdm = new Random();
            int token_Register = rdm.Next(min, max);  // Para  Crear el Token de registry


            const int minfolder = 20000;
            const int maxfolder = 30000;
            Random rdmfolder = new Random();
            int token_folder = rdmfolder.Next(minfolder, maxfolder);  // Para  Crear el Token de la carpeta

            tokenRegedit = token_Register.ToString();
            tokenFolder = token_folder.ToString();
        }

        /// <summary>
        /// async void, so callers continue at the first await without waiting for the server reply.
        /// </summary>
        async void Verificar()
        {
            BotVerificar.Visibility = Visibility.Visible;
            
            Util util = new Util();
            string Direc = "";
            string Comun = "";
            string NamEM = "";
            string DirEX = "";
            short IdEmpresa = 0;
            util.LocalizaEMpresa(ref IdEmpresa, ref Direc, ref DirEX, ref Comun, ref NamEM);
            JalviRen.RegEdit reg = new RegEdit();
            
            // Tech mode is checked first and returns, so neither DEMO nor the server is consulted
            // while the tech panel is shown.
            if (stcTech.Visibility==Visibility.Visible)
            {//Quiere decir que estamo en modo TECH
                // The expected password is the first five digits of the code from CodigoManual
                // followed by "999", e.g. 94856 -> 94856999.
                string valor1 = lblProceso.Content.ToString().Substring(0, 5) + "999";
                if (valor1 == clClave.Password)
                {
                    lblProceso.Content = "CODIGO CORRECTO";
                    lblEmpresa.Text = "Licencia admitida y aceptada";
                    lblLicencias.Text = "Licencia Temporal";
                    IniFile ini2 = new IniFile(Direc + "\\apunt00.nsc");
                    string tokenPredet = ini2.Read("IndexVenta", "SelfBuy");
                    // Actualizamos el registry
                    reg.Save_Registry("Register", clNumeroRegistro.Text);
                    reg.Save_Registry("TokenRegister", tokenPredet);

                    BotOpcionReinciarLicencias.Visibility = Visibility.Collapsed;
                    BotVerificar.Content = "Todo Correcto. Pulse aquí para Continuar";
                }
                else
                {
                    lblProceso.Content = "CODIGO INVÁLIDO";
                    lblEmpresa.Text = "No se permite la licencia temporal puesto que el código no es correcto. ";
                }
                return;
            }

            // DEMO never contacts the server. It stores the random tokens in both the registry and
            // the ini file.
            if (clNumeroRegistro.Text.Trim().ToUpper().Equals("DEMO"))
            {
                reg.Save_Registry("Register", "DEMO");
                reg.Save_Registry("TokenRegister", tokenRegedit);
                IniFile ini = new IniFile(Direc + "\\apunt00.nsc");
                ini.Write("IndexVenta", tokenFolder, "SelfBuy");
                lblProceso.Content = "Se ha Registrado Correctamente";
                BotVerificar.Content = "Todo Correcto. Pulse aquí para Continuar";
                lblEmpresa.Text = "SE HA REGISTRADO ESTE PRODUCTO COMO VERSIÓN DEMO. " +
                    "Recuerde que las versiones DEMO están limitadas. ";
                return;
            }

            imgRueda.Visibility = Visibility.Visible;
            imgRueda.Spin = true;

            string url = myUrl + "Asistencia/TestRegisterIsOK?registrynumber=" + clNumeroRegistro.Text.ToString()
                + "&usuario=" + usuarioSystem + "&equipo=" + equipoSystem + "&idcomercio=" + IdComercio;
            
                TestRegister.Globales.Clientes[] DatosCliente= { };
                try
                {
                    using (HttpClient httpClient = new HttpClient())
                    {
                        var respuesta = await httpClient.GetAsync(url);
                        var respuestaStream = new StreamReader(await respuesta.Content.ReadAsStreamAsync());
                        string responseBody = respuestaStream.ReadToEnd();
                        DatosCliente = Newtonsoft.Json.JsonConvert.DeserializeObject<TestRegister.Globales.Clientes[]>(responseBody);
                    }

                    // A null or empty reply changes nothing except hiding the spinner below.
                    if (DatosCliente == null || DatosCliente.Length == 0)
                    {
                    }
                    else if (DatosCliente[0].ClientesId.Equals("-100"))
                    {
                        lblProceso.Content = "REGISTRO INVÁLIDO";
                        lblEmpresa.Text = "Debe consultar con su soporte Técnico.";
                    reg.Save_Registry("TokenRegister", tokenRegedit);
                    IniFile ini = new IniFile(Direc + "\\apunt00.nsc");
                    ini.Write("IndexVenta", tokenFolder, "SelfBuy");
                    BotOpcionReinciarLicencias.Visibility = Visibility.Collapsed;

                        imgRueda.Visibility = Visibility.Hidden;
                        imgRueda.Spin = false;
                    }
                    else if (DatosCliente[0].ClientesId.Equals("-101"))
                    {
                    reg.Save_Registry("TokenRegister", tokenRegedit);
                    IniFile ini = new IniFile(Direc + "\\apunt00.nsc");
                    ini.Write("IndexVenta", tokenFolder, "SelfBuy");
                    lblProceso.Content = "EL REGISTRO HA SUPERADO EL LÍMITE DE LICENCIAS";
                        lblEmpresa.Text = "Debe consultar con su soporte Técnico.";
                        BotOpcionReinciarLicencias.Visibility = Visibility.Visible;
                        imgRueda.Visibility = Visibility.Hidden;
                        imgRueda.Spin = false;
                    }
                    else if (DatosCliente[0].ClientesId.Equals("ok"))
                    {
                        lblProceso.Content = "Se ha Registrado Correctamente";
                        lblEmpresa.Text = DatosCliente[0].nombre.ToString();
                        BotOpcionReinciarLicencias.Visibility = Visibility.Collapsed;
                        BotVerificar.Content = "Todo Correcto. Pulse aquí para Continuar";
                        // Every item writes the same keys, so the last item's number and token are
                        // the ones kept.
                        foreach (var item in DatosCliente[0].Registros)
                        {
                            reg.Save_Registry("Register", item.NumeroRegistro.Trim());
                            reg.Save_Registry("TokenRegister", item.token.Trim());
                            lblLicencias.Text = "Tiene " + item.NumeroLicencias + " Licencias Adquiridas";
                            IniFile ini = new IniFile(Direc + "\\apunt00.nsc");
                            ini.Write("IndexVenta", item.token.Trim(), "SelfBuy");
                        if(ModoAuto)
                            {
                                Close();
                            }
                            
                        }
                    }
                }catch(Exception ex)
                {
                    MessageBox.Show(ex.Message, "Atención", MessageBoxButton.OK, MessageBoxImage.Error);
                    Close();
                }
               
            
            imgRueda.Visibility = Visibility.Hidden;
            imgRueda.Spin = false;

        }

        /// <summary>
        /// The code is MMddyy times ssmmhh, read as numbers, so leading zeros drop. For example
        /// 031524 and 300902 give 31524 * 300902 = 9485634648. The smallest factors are 10100 and
        /// 1, so the code always has at least five digits.
        /// </summary>
        void CodigoManual()
        {
            string dia = System.Convert.ToDouble(System.DateTime.Now.ToString("MMddyy")).ToString();
            string minuto = System.Convert.ToDouble(System.DateTime.Now.ToString("ssmmhh")).ToString();
            double multi = System.Convert.ToDouble(dia) * System.Convert.ToDouble(minuto);
            string valor1 = multi.ToString();
            lblProceso.Content = valor1;
            stcTech.Visibility = Visibility.Visible;
        }

        private void BotOpcionReinciarLicencias_Click(object sender, RoutedEventArgs e)
        {
            if (stcReiniciarLicencias.Visibility == Visibility.Visible)
            {
                stcReiniciarLicencias.Visibility = Visibility.Collapsed;
            }
            else
            {
                stcReiniciarLicencias.Visibility = Visibility.Visible;
            }
        }

        private void BotNoReiniciarLicencias_Click(object sender, RoutedEventArgs e)
        {
            stcReiniciarLicencias.Visibility = Visibility.Collapsed;
        }

        private void BotSalir_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            string valor = BotVerificar.Content.ToString();
            if (valor.Contains("Verificar"))
            {
                Verificar();
            }
            if (valor.Contains("Todo Correcto"))
            {
                Close();
            }
        }
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape) { Close(); }
        }

        private void clNumeroRegistro_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the number field acts as a click on the verify button.
            if (e.Key == Key.Enter) { Button_Click(BotVerificar, e); }
        }


        /// <summary>
        /// Double-clicking this label is the only way shown into tech mode.
        /// </summary>
        private void Label_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Para sacar el antiguo sistema
            CodigoManual();

        }
    }
}
