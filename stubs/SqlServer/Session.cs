// Stands in for SQL Server: one client connection, speaking as much TDS 7.4 as SqlClient needs.
using System;
using System.IO;
using System.Net.Sockets;
using MySqlConnector;

namespace SqlServerStandIn
{
    /// <summary>
    /// PRELOGIN (no encryption), LOGIN7 (any user and password; opens the MariaDB database named by the
    /// login), RPC (stored procedure calls, see Procedures), SQL batches and attentions (answered with a
    /// plain DONE).
    /// </summary>
    internal class Session
    {
        private const byte PreLoginPacket = 0x12, LoginPacket = 0x10, RpcPacket = 0x03, ReplyPacket = 0x04;

        private readonly TcpClient _client;
        private readonly NetworkStream _stream;
        private readonly string _mariaDb;
        private int _packetSize = 4096;
        private MySqlConnection _db;

        public Session(TcpClient client, string mariaDb)
        {
            _client = client;
            _stream = client.GetStream();
            _mariaDb = mariaDb;
        }

        public void Run()
        {
            try
            {
                byte type;
                byte[] message;
                while ((message = ReadMessage(out type)) != null)
                {
                    if (type == PreLoginPacket)
                    {
                        Send(PreLogin());
                    }
                    else if (type == LoginPacket)
                    {
                        Send(Login(message));
                    }
                    else if (type == RpcPacket)
                    {
                        TdsWriter w = new TdsWriter();
                        Procedures.RunRpc(_db, new TdsReader(message), w);
                        Send(w.ToArray());
                    }
                    else
                    {
                        // SQL batch (SET statements and the like), attention: nothing to run.
                        Send(new TdsWriter().Done(TdsWriter.DoneToken, (ushort)(type == 0x06 ? 0x20 : 0), 0).ToArray());
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
            }
            finally
            {
                if (_db != null)
                {
                    _db.Dispose();
                }
                _client.Close();
            }
        }

        private static byte[] PreLogin()
        {
            // Options VERSION, ENCRYPTION (2 = not supported, so nothing is encrypted), INSTOPT, MARS.
            byte[] data = { 11, 0, 0x0C, 0x38, 0, 0, 2, 0, 0 };
            int[] offsets = { 0, 6, 7, 8 };
            int[] lengths = { 6, 1, 1, 1 };
            int header = offsets.Length * 5 + 1;
            MemoryStream ms = new MemoryStream();
            for (int i = 0; i < offsets.Length; i++)
            {
                int offset = header + offsets[i];
                ms.Write(new byte[] { (byte)i, (byte)(offset >> 8), (byte)offset, 0, (byte)lengths[i] }, 0, 5);
            }
            ms.WriteByte(0xFF);
            ms.Write(data, 0, data.Length);
            return ms.ToArray();
        }

        private byte[] Login(byte[] login)
        {
            TdsReader r = new TdsReader(login);
            int packetSize = BitConverter.ToInt32(login, 8);
            string database = r.StringAt(BitConverter.ToUInt16(login, 68), BitConverter.ToUInt16(login, 70));
            TdsWriter w = new TdsWriter();
            try
            {
                MySqlConnectionStringBuilder csb = new MySqlConnectionStringBuilder(_mariaDb);
                if (database.Length > 0)
                {
                    csb.Database = database;
                }
                _db = new MySqlConnection(csb.ConnectionString);
                _db.Open();
            }
            catch (Exception ex)
            {
                w.Error(4060, "Cannot open database \"" + database + "\" requested by the login. The login failed. " + ex.Message, "");
                return w.Done(TdsWriter.DoneToken, TdsWriter.DoneError, 0).ToArray();
            }
            // The old database is always reported as master, where SQL Server would report the
            // login's actual previous database.
            w.EnvChange(1, database, "master");
            w.EnvChangeCollation();
            w.LoginAck();
            if (packetSize >= 512 && packetSize <= 32767)
            {
                w.EnvChange(4, packetSize.ToString(), _packetSize.ToString());
                _packetSize = packetSize;
            }
            return w.Done(TdsWriter.DoneToken, 0, 0).ToArray();
        }

        /// <summary>
        /// Reads the packets of one message up to the end-of-message flag; null when the client has gone.
        /// </summary>
        private byte[] ReadMessage(out byte type)
        {
            type = 0;
            MemoryStream message = new MemoryStream();
            byte[] header = new byte[8];
            do
            {
                if (!ReadFully(header))
                {
                    return null;
                }
                type = header[0];
                byte[] body = new byte[((header[2] << 8) | header[3]) - 8];
                if (!ReadFully(body))
                {
                    return null;
                }
                message.Write(body, 0, body.Length);
            } while ((header[1] & 0x01) == 0);
            return message.ToArray();
        }

        private bool ReadFully(byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                int n = _stream.Read(buffer, read, buffer.Length - read);
                if (n <= 0)
                {
                    return false;
                }
                read += n;
            }
            return true;
        }

        private void Send(byte[] message)
        {
            int chunk = _packetSize - 8;
            byte packetId = 1;
            for (int offset = 0; offset == 0 || offset < message.Length; offset += chunk)
            {
                int length = Math.Min(chunk, message.Length - offset);
                bool last = offset + length >= message.Length;
                byte[] packet = new byte[length + 8];
                packet[0] = ReplyPacket;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)((length + 8) >> 8);
                packet[3] = (byte)(length + 8);
                packet[6] = packetId++;
                Buffer.BlockCopy(message, offset, packet, 8, length);
                _stream.Write(packet, 0, packet.Length);
            }
            _stream.Flush();
        }
    }
}
