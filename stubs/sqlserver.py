# Stand-in for SQL Server, which these machines can't have: speaks just enough of its wire
# protocol (TDS) to System.Data.SqlClient on 127.0.0.1:1433 and runs each statement on SQLite.
import os, socket, sqlite3, struct, threading

HERE = os.path.dirname(os.path.abspath(__file__))
DB = os.path.join(HERE, '..', 'db', 'cards.db')
COLLATION = b'\x09\x04\xd0\x00\x34'


def text(value, size='<H', unit=1):
    data = value.encode('utf-16-le')
    return struct.pack(size, len(data) // unit) + data


def token(kind, body):
    return struct.pack('<BH', kind, len(body)) + body


def done(count, status=0x10):
    return struct.pack('<BHHQ', 0xFD, status, 0, count)


PRELOGIN = struct.pack('>BHHBHHB', 0, 11, 6, 1, 17, 1, 255) + bytes(6) + b'\x02'
LOGIN = (token(0xE3, b'\x07\x05' + COLLATION + b'\x00')
         + token(0xAD, b'\x01\x74\x00\x00\x04' + text('stand-in', 'B', 2) + bytes(4)) + done(0, 0))


def receive(conn):
    """Reads one message of one or more packets: its type and its payload."""
    data = b''
    while True:
        head = conn.recv(8, socket.MSG_WAITALL)
        if len(head) < 8:
            return None, None
        kind, status, size = struct.unpack('>BBH', head[:4])
        data += conn.recv(size - 8, socket.MSG_WAITALL)
        if status & 1:
            return kind, data


def reply(conn, data):
    for i in range(0, len(data), 4088):
        part = data[i:i + 4088]
        conn.sendall(struct.pack('>BBHI', 4, i + 4088 >= len(data), len(part) + 8, 1) + part)


def rpc(data):
    """sp_executesql: the statement, its declarations, then each @name, all NVARCHAR."""
    pos = struct.unpack('<I', data[:4])[0] + 6
    values = []
    while pos < len(data):
        n = data[pos]
        name = data[pos + 1:pos + 1 + 2 * n].decode('utf-16-le')
        pos += 2 * n + 10
        size = struct.unpack('<H', data[pos:pos + 2])[0]
        pos += 2
        value = None if size == 0xFFFF else data[pos:pos + size].decode('utf-16-le')
        pos += 0 if value is None else size
        values.append((name[1:], value))
    return values[0][1], dict(values[2:])


def run(db, sql, args):
    try:
        cur = db.execute(sql, args)
    except sqlite3.Error as e:
        body = struct.pack('<iBB', 50000, 1, 16) + text(str(e), '<H', 2) + b'\x00\x00' + struct.pack('<i', 1)
        return token(0xAA, body) + done(0, 2)
    if not cur.description:
        return done(cur.rowcount)
    out = struct.pack('<BH', 0x81, len(cur.description)) + b''.join(
        struct.pack('<IHBH', 0, 1, 0xE7, 8000) + COLLATION + text(d[0], 'B', 2) for d in cur.description)
    rows = cur.fetchall()
    for row in rows:
        out += b'\xd1' + b''.join(b'\xff\xff' if v is None else text(str(v)) for v in row)
    return out + done(len(rows))


def serve(conn):
    db = sqlite3.connect(DB, isolation_level=None)
    with conn:
        while True:
            kind, data = receive(conn)
            if kind is None:
                return
            if kind == 0x12:
                reply(conn, PRELOGIN)
            elif kind == 0x10:
                reply(conn, LOGIN)
            elif kind == 1:
                reply(conn, run(db, data[struct.unpack('<I', data[:4])[0]:].decode('utf-16-le'), {}))
            elif kind == 3:
                reply(conn, run(db, *rpc(data)))


if not os.path.exists(DB):
    with open(os.path.join(HERE, '..', 'db', 'schema.sql')) as f:
        sqlite3.connect(DB).executescript(f.read())
listener = socket.create_server(('127.0.0.1', 1433))
while True:
    threading.Thread(target=serve, args=(listener.accept()[0],), daemon=True).start()
