# A stand-in for SQL Server: answers SqlClient over TDS from SQLite. Usage: sqlserver.py PORT SCRIPT.sql
import re, socketserver, sqlite3, struct, sys

db = sqlite3.connect(':memory:', check_same_thread=False)
db.executescript(open(sys.argv[2]).read())


def text(s):
	return bytes([len(s)]) + s.encode('utf-16le')


def value(v):
	v = str(v).encode('utf-16le')
	return struct.pack('<H', len(v)) + v


def done(count):
	return struct.pack('<BHHQ', 0xFD, 0x10, 0, count)


class Connection(socketserver.StreamRequestHandler):
	def handle(self):
		while True:
			data, status = b'', 0
			while not status & 1:
				head = self.rfile.read(8)
				if len(head) < 8:
					return
				kind, status, length = struct.unpack('>BBH', head[:4])
				data += self.rfile.read(length - 8)
			if kind == 0x12:
				self.send(struct.pack('>BHHBHHB', 0, 11, 6, 1, 17, 1, 0xFF) + bytes(6) + b'\2')
			elif kind == 0x10:
				ack = b'\1\x74\0\0\4' + text('sqlserver.py') + bytes(4)
				self.send(b'\xAD' + struct.pack('<H', len(ack)) + ack + done(0))
			else:
				sql = data[struct.unpack('<I', data[:4])[0]:].decode('utf-16le')
				sql = re.sub(r'^\s*SELECT\s+TOP\s+(\d+)\s+(.*)', r'SELECT \2 LIMIT \1', sql, flags=re.I | re.S)
				cursor = db.execute(sql)
				rows = cursor.fetchall()
				reply = struct.pack('<BH', 0x81, len(cursor.description))
				for column in cursor.description:
					reply += struct.pack('<IHBH', 0, 1, 0xE7, 8000) + b'\t\4\0\0\0' + text(column[0])
				for row in rows:
					reply += b'\xD1' + b''.join(b'\xFF\xFF' if v is None else value(v) for v in row)
				self.send(reply + done(len(rows)))

	def send(self, reply):
		for i in range(0, len(reply), 4088):
			part = reply[i:i + 4088]
			self.wfile.write(struct.pack('>BBHHBB', 4, i + 4088 >= len(reply), len(part) + 8, 0, 1, 0) + part)


socketserver.ThreadingTCPServer.allow_reuse_address = True
socketserver.ThreadingTCPServer(('127.0.0.1', int(sys.argv[1])), Connection).serve_forever()
