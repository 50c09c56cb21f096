// Stand-in for SQL Server: listens on this machine's loopback, port 1433, speaks the part of TDS 7.4
// that SqlClient uses (PRELOGIN without encryption, LOGIN7, SQL batches and sp_executesql RPCs with
// NVARCHAR parameters) and hands each statement to SQLite.
// Usage: SqlServer <database file> <schema .sql file, run when the database file is new>
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Data.Sqlite;

static class SqlServer
{
    const int PacketSize = 4096;
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    static string connectionString;

    static void Main(string[] args)
    {
        bool created = !File.Exists(args[0]);
        connectionString = "Data Source=" + args[0];
        if (created)
            using (var db = new SqliteConnection(connectionString))
            {
                db.Open();
                new SqliteCommand(File.ReadAllText(args[1]), db).ExecuteNonQuery();
            }
        var listener = new TcpListener(IPAddress.Loopback, 1433);
        listener.Start();
        Console.WriteLine("Listening on 127.0.0.1:1433");
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => Serve(client)) { IsBackground = true }.Start();
        }
    }

    static void Serve(TcpClient client)
    {
        using (client)
        using (NetworkStream stream = client.GetStream())
        using (var db = new SqliteConnection(connectionString))
        {
            db.Open();
            byte type;
            byte[] message;
            while ((message = Receive(stream, out type)) != null)
            {
                var response = new BinaryWriter(new MemoryStream(), Encoding.Unicode);
                switch (type)
                {
                    case 0x12: Prelogin(response); break;
                    // The login message is never read, so any user name, password and Initial
                    // Catalog are accepted and every connection opens the same SQLite file. SQL
                    // Server checks the credentials and the database.
                    case 0x10: Login(response); break;
                    case 0x01: Batch(response, db, message); break;
                    case 0x03: Rpc(response, db, message); break;
                    default: Done(response, type == 0x06 ? 0x20 : 0, 0, 0); break;
                }
                Send(stream, ((MemoryStream)response.BaseStream).ToArray());
            }
        }
    }

    // Reads the packets of one message; null when the client has gone.
    static byte[] Receive(Stream stream, out byte type)
    {
        var message = new MemoryStream();
        byte[] header = new byte[8];
        type = 0;
        do
        {
            if (!ReadFully(stream, header, 8))
                return null;
            type = header[0];
            byte[] payload = new byte[(header[2] << 8 | header[3]) - 8];
            if (!ReadFully(stream, payload, payload.Length))
                return null;
            message.Write(payload, 0, payload.Length);
        } while ((header[1] & 0x01) == 0);
        return message.ToArray();
    }

    static bool ReadFully(Stream stream, byte[] buffer, int count)
    {
        for (int read = 0, n; read < count; read += n)
            if ((n = stream.Read(buffer, read, count - read)) == 0)
                return false;
        return true;
    }

    static void Send(Stream stream, byte[] message)
    {
        int offset = 0;
        byte id = 1;
        do
        {
            int length = Math.Min(PacketSize - 8, message.Length - offset);
            bool last = offset + length == message.Length;
            stream.Write(new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0, id++, 0 }, 0, 8);
            stream.Write(message, offset, length);
            offset += length;
        } while (offset < message.Length);
    }

    // Options VERSION, ENCRYPTION (not supported, so no TLS follows), INSTOPT and MARS.
    static void Prelogin(BinaryWriter w)
    {
        w.Write(new byte[] { 0x00, 0, 21, 0, 6, 0x01, 0, 27, 0, 1, 0x02, 0, 28, 0, 1, 0x04, 0, 29, 0, 1, 0xFF });
        w.Write(new byte[] { 16, 0, 0, 0, 0, 0, 0x02, 0x00, 0x00 });
    }

    static void Login(BinaryWriter w)
    {
        w.Write((byte)0xE3);
        w.Write((ushort)8);
        w.Write(new byte[] { 7, 5 });
        w.Write(Collation);
        w.Write((byte)0);
        const string name = "SQLite stand-in";
        w.Write((byte)0xAD);
        w.Write((ushort)(1 + 4 + 1 + name.Length * 2 + 4));
        w.Write(new byte[] { 1, 0x74, 0, 0, 4 });
        BVarChar(w, name);
        w.Write(new byte[] { 16, 0, 0, 0 });
        Done(w, 0, 0, 0);
    }

    static void Batch(BinaryWriter w, SqliteConnection db, byte[] message)
    {
        int headers = BitConverter.ToInt32(message, 0);
        Execute(w, new SqliteCommand(Translate(Encoding.Unicode.GetString(message, headers, message.Length - headers)), db));
    }

    // sp_executesql: the statement, the parameters' declaration, then the parameters, all NVARCHAR.
    static void Rpc(BinaryWriter w, SqliteConnection db, byte[] message)
    {
        var r = new BinaryReader(new MemoryStream(message), Encoding.Unicode);
        r.BaseStream.Position = r.ReadInt32();
        if (r.ReadUInt16() != 0xFFFF || r.ReadUInt16() != 10)
        {
            Error(w, "Only sp_executesql is served");
            return;
        }
        r.ReadUInt16();
        var names = new List<string>();
        var values = new List<object>();
        while (r.BaseStream.Position < message.Length)
        {
            names.Add(Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2)));
            r.ReadByte();
            if (r.ReadByte() != 0xE7)
            {
                Error(w, "Only NVARCHAR parameters are served");
                return;
            }
            bool plp = r.ReadUInt16() == 0xFFFF;
            r.ReadBytes(5);
            values.Add(plp ? ReadPlp(r) : ReadNVarChar(r));
        }
        var command = new SqliteCommand(Translate((string)values[0]), db);
        // The first two values are the statement and its declaration. The declared types are not
        // applied, so every parameter binds as text or null, where SQL Server converts each one to
        // its declared type.
        for (int i = 2; i < names.Count; i++)
            command.Parameters.AddWithValue(names[i], values[i] ?? DBNull.Value);
        Execute(w, command);
    }

    static object ReadNVarChar(BinaryReader r)
    {
        ushort length = r.ReadUInt16();
        return length == 0xFFFF ? null : Encoding.Unicode.GetString(r.ReadBytes(length));
    }

    static object ReadPlp(BinaryReader r)
    {
        if (r.ReadUInt64() == ulong.MaxValue)
            return null;
        var text = new MemoryStream();
        for (int chunk; (chunk = r.ReadInt32()) != 0; )
            text.Write(r.ReadBytes(chunk), 0, chunk);
        return Encoding.Unicode.GetString(text.ToArray());
    }

    // T-SQL that SQLite lacks: SELECT TOP n ... becomes SELECT ... LIMIT n.
    static string Translate(string sql)
    {
        // Only a statement that is one whole SELECT TOP with a literal count is rewritten. TOP
        // (n), TOP n PERCENT or TOP in a subquery reach SQLite unchanged and fail there, though
        // SQL Server accepts them.
        Match top = Regex.Match(sql, @"^\s*SELECT\s+TOP\s+(\d+)\s+(.*?)[\s;]*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        return top.Success ? "SELECT " + top.Groups[2].Value + " LIMIT " + top.Groups[1].Value : sql;
    }

    // Each result set goes back as COLMETADATA, ROW tokens and DONE; INT columns as INTN(4), the rest as NVARCHAR.
    static void Execute(BinaryWriter w, SqliteCommand command)
    {
        var body = new BinaryWriter(new MemoryStream(), Encoding.Unicode);
        try
        {
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                do
                {
                    if (reader.FieldCount == 0)
                        continue;
                    var isInt = new bool[reader.FieldCount];
                    body.Write((byte)0x81);
                    body.Write((ushort)reader.FieldCount);
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        // A BIGINT column also goes out as a 4-byte int, where SQL Server sends 8
                        // bytes. Date and decimal columns go out as text, where SQL Server sends
                        // their own types.
                        isInt[i] = reader.GetDataTypeName(i).ToUpperInvariant().Contains("INT");
                        body.Write(0);
                        body.Write((ushort)0x0001);
                        if (isInt[i])
                            body.Write(new byte[] { 0x26, 4 });
                        else
                        {
                            body.Write((byte)0xE7);
                            body.Write((ushort)8000);
                            body.Write(Collation);
                        }
                        BVarChar(body, reader.GetName(i));
                    }
                    long rows = 0;
                    for (; reader.Read(); rows++)
                    {
                        body.Write((byte)0xD1);
                        for (int i = 0; i < reader.FieldCount; i++)
                            if (reader.IsDBNull(i) && isInt[i])
                                body.Write((byte)0);
                            else if (reader.IsDBNull(i))
                                body.Write((ushort)0xFFFF);
                            else if (isInt[i])
                            {
                                body.Write((byte)4);
                                body.Write(Convert.ToInt32(reader.GetValue(i), CultureInfo.InvariantCulture));
                            }
                            else
                            {
                                byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture));
                                body.Write((ushort)text.Length);
                                body.Write(text);
                            }
                    }
                    Done(body, 0x11, 0xC1, rows);
                } while (reader.NextResult());
                int affected = reader.RecordsAffected;
                body.Flush();
                w.Write(((MemoryStream)body.BaseStream).ToArray());
                Done(w, affected < 0 ? 0 : 0x10, 0, Math.Max(affected, 0));
            }
        }
        catch (SqliteException e)
        {
            Error(w, e.Message);
        }
    }

    static void Error(BinaryWriter w, string message)
    {
        w.Write((byte)0xAA);
        w.Write((ushort)(4 + 1 + 1 + 2 + message.Length * 2 + 1 + 1 + 4));
        // Every error goes out as number 50000, state 1, severity 16 with SQLite's message, where
        // SQL Server gives each error its own number.
        w.Write(50000);
        w.Write(new byte[] { 1, 16 });
        w.Write((ushort)message.Length);
        w.Write(Encoding.Unicode.GetBytes(message));
        w.Write(new byte[] { 0, 0 });
        w.Write(1);
        Done(w, 0x02, 0, 0);
    }

    static void Done(BinaryWriter w, int status, int command, long rows)
    {
        w.Write((byte)0xFD);
        w.Write((ushort)status);
        w.Write((ushort)command);
        w.Write(rows);
    }

    static void BVarChar(BinaryWriter w, string text)
    {
        w.Write((byte)text.Length);
        w.Write(Encoding.Unicode.GetBytes(text));
    }
}
