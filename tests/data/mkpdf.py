# Writes a small real PDF: one page per argument after the title, each showing its text.
# Usage: python3 mkpdf.py OUT.pdf TITLE PAGE1_TEXT [PAGE2_TEXT ...]
import sys

def pdf(path, title, pages):
    objs = ['<< /Type /Catalog /Pages 2 0 R >>',
            '<< /Type /Pages /Kids [%s] /Count %d >>' % (' '.join('%d 0 R' % (5 + 2 * i) for i in range(len(pages))), len(pages)),
            '<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>',
            '<< /Title (%s) >>' % title]
    for i, text in enumerate(pages):
        stream = 'BT /F1 18 Tf 72 720 Td (%s) Tj ET' % text
        objs.append('<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << /Font << /F1 3 0 R >> >> /Contents %d 0 R >>' % (6 + 2 * i))
        objs.append('<< /Length %d >>\nstream\n%s\nendstream' % (len(stream), stream))
    out, offsets = b'%PDF-1.4\n', []
    for k, o in enumerate(objs):
        offsets.append(len(out))
        out += ('%d 0 obj\n%s\nendobj\n' % (k + 1, o)).encode('latin-1')
    xref = len(out)
    out += ('xref\n0 %d\n0000000000 65535 f \n' % (len(objs) + 1)).encode()
    out += b''.join(('%010d 00000 n \n' % off).encode() for off in offsets)
    out += ('trailer\n<< /Size %d /Root 1 0 R /Info 4 0 R >>\nstartxref\n%d\n%%%%EOF\n' % (len(objs) + 1, xref)).encode()
    open(path, 'wb').write(out)

pdf(sys.argv[1], sys.argv[2], sys.argv[3:])
