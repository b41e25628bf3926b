#!/bin/bash
# Starts the stand-ins for the program's tests and tries (PostgreSQL with the seed, the SQL Server
# stand-in on 1433, SMTP on 2525, the SMS gateway on 8118) and leaves them running. Safe to run twice.
set -euo pipefail
STUBS="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
RUN="${MAILER_STUBS:-/tmp/mailer-stubs}"
SRV="$STUBS/SqlServer"
DLL="$SRV/bin/Release/net10.0/SqlServer.dll"
mkdir -p "$RUN"/poczta/{cur,new,tmp} "$RUN/sms"

otwarty() { (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null; }
czekaj() {
    for _ in $(seq 120); do otwarty "$1" && return 0; sleep 0.5; done
    echo "$2: port $1 does not answer (log: $RUN)" >&2
    exit 1
}
tlo() { local log="$1"; shift; setsid nohup "$@" >"$log" 2>&1 </dev/null & }
jako_postgres() { (cd / && runuser -u postgres -- "$@"); }
zainstaluj() {
    [ -n "${APT_UPDATED:-}" ] || { apt-get update -qq; APT_UPDATED=1; }
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "$@" >/dev/null
}

# 1. PostgreSQL 15 and the seed (login elmetia, databases Firma_Demo and Firma_Druga)
command -v pg_ctlcluster >/dev/null || zainstaluj postgresql
if pg_ctlcluster 15 main status >/dev/null 2>&1; then
    echo "postgresql: already running on 5432"
else
    pg_ctlcluster 15 main start
    echo "postgresql: started on 5432"
fi
for _ in $(seq 60); do pg_isready -q -h 127.0.0.1 -p 5432 && break; sleep 0.5; done
if [ "$(jako_postgres psql -tAc "SELECT 1 FROM pg_database WHERE datname = 'Firma_Demo'")" != 1 ]; then
    jako_postgres psql -q -v ON_ERROR_STOP=1 <"$SRV/seed.sql" >"$RUN/seed.log" 2>&1 \
        || { cat "$RUN/seed.log" >&2; exit 1; }
    echo "postgresql: seed loaded (Firma_Demo, Firma_Druga, login elmetia/elmetia)"
fi

# 2. The SQL Server stand-in (TDS 7.4 over PostgreSQL)
if otwarty 1433; then
    echo "sqlserver: already running on 1433"
else
    if [ ! -f "$DLL" ] || [ -n "$(find "$SRV" -maxdepth 1 \( -name '*.cs' -o -name '*.csproj' \) -newer "$DLL")" ]; then
        dotnet build -c Release "$SRV/SqlServer.csproj" >"$RUN/sqlserver-build.log" 2>&1 \
            || { tail -20 "$RUN/sqlserver-build.log" >&2; exit 1; }
    fi
    tlo "$RUN/sqlserver.log" dotnet "$DLL" 1433
    czekaj 1433 sqlserver
    echo "sqlserver: started on 1433 (log $RUN/sqlserver.log)"
fi

# 3. SMTP, mail kept as a Maildir
if otwarty 2525; then
    echo "smtp: already running on 2525"
else
    /usr/bin/python3 -c 'import aiosmtpd' 2>/dev/null || zainstaluj python3-aiosmtpd
    tlo "$RUN/smtp.log" /usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:2525 -c aiosmtpd.handlers.Mailbox "$RUN/poczta"
    czekaj 2525 smtp
    echo "smtp: started on 2525 (Maildir $RUN/poczta)"
fi

# 4. The SMS gateway stand-in
if [ -f "$STUBS/BramkaSms/bramka.py" ]; then
    if otwarty 8118; then
        echo "sms: already running on 8118"
    else
        tlo "$RUN/sms.log" /usr/bin/python3 "$STUBS/BramkaSms/bramka.py" --port 8118 --dir "$RUN/sms"
        czekaj 8118 sms
        echo "sms: started on 8118 (folder $RUN/sms)"
    fi
fi
