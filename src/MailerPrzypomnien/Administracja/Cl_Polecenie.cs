/*
 * Runs one SQL statement or stored procedure on a connection built from the given string,
 * optionally inside a transaction, and reports success or the error message through shared
 * helpers. The connection is opened at the start of each call and closed again in the finally
 * block.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace MailerPrzypomnien.Administracja
{
    class Cl_Polecenie
    {
        private SqlConnection vrcPolaczenie;
        private SqlCommand vrcPolecenie;
        /// <summary>
        /// Holds a transaction only during one call; the finally block resets it to null, so no
        /// transaction carries over to the next call.
        /// </summary>
        private SqlTransaction vrcTransakcja;

        public Cl_Polecenie(string vrpCiagPolaczenia)
        {
            vrcPolaczenie = new SqlConnection(vrpCiagPolaczenia);
            vrcPolecenie = vrcPolaczenie.CreateCommand();
            vrcTransakcja = null;
        }

        public void Wykonaj(string vrpPolecenie, CommandType vrpPolecenieTyp, bool vrpTransakcja)
        {
            if (vrcPolaczenie != null)
            {
                vrcPolecenie.CommandText = vrpPolecenie;
                vrcPolecenie.CommandType = vrpPolecenieTyp;

                try
                {
                    vrcPolaczenie.Open();

                    if (vrpTransakcja)
                    {
                        vrcTransakcja = vrcPolaczenie.BeginTransaction();
                    }

                    if (vrcTransakcja != null)
                    {
                        vrcPolecenie.Transaction = vrcTransakcja;
                    }

                    vrcPolecenie.ExecuteNonQuery();

                    if (vrcTransakcja != null)
                    {
                        vrcTransakcja.Commit();
                    };

                    elmeTia.Cl_Wspolna.Komunikat("Polecenie zostało wykonane.");
                }
                catch (Exception ex)
                {
                    // Rolls back only when this call asked for a transaction and it was actually
                    // started; if Open or BeginTransaction threw, vrcTransakcja is still null.
                    if (vrpTransakcja && vrcTransakcja != null)
                    {
                        vrcTransakcja.Rollback();
                    }

                    elmeTia.Cl_Wspolna.Blad(ex.Message);
                }
                finally
                {
                    vrcTransakcja = null;
                    // Open itself may have failed, so Close runs only when the connection reached
                    // the Open state.
                    if (vrcPolaczenie.State == ConnectionState.Open)
                    {
                        vrcPolaczenie.Close();
                    }
                }
            }
        }
    }
}
