#!/usr/bin/env bash
# Stand-in for the user's printer: a local CUPS queue that writes each printed job to a PDF file (CUPS-PDF).
#
# Usage: scripts/printer.sh       (idempotent; safe to run again)
#
# Starts the CUPS scheduler unless it is already running, adds the queue $RENTAL_PRINTER
# (default PDF) with the CUPS-PDF driver when it is missing and makes it the default printer,
# so that the program's print buttons (Mono's PrintDocument, through CUPS) have a printer.
# CUPS-PDF writes each job as a PDF file into ~/PDF of the user who printed, named after the
# document's title and ending in the job number.
set -euo pipefail

QUEUE="${RENTAL_PRINTER:-PDF}"
PPD="lsb/usr/cups-pdf/CUPS-PDF_noopt.ppd"

log() { echo "printer.sh: $*" >&2; }

# The scheduler and the driver (Debian's cups / printer-driver-cups-pdf); installed when
# missing and we may (root with apt-get).
if [ ! -x /usr/sbin/cupsd ] || [ ! -e /usr/lib/cups/backend/cups-pdf ]; then
    if [ "$(id -u)" = 0 ] && command -v apt-get >/dev/null 2>&1; then
        log "installing cups and printer-driver-cups-pdf"
        apt-get update -qq >/dev/null
        DEBIAN_FRONTEND=noninteractive apt-get install -y -qq cups printer-driver-cups-pdf >/dev/null
    fi
fi
if [ ! -x /usr/sbin/cupsd ] || [ ! -e /usr/lib/cups/backend/cups-pdf ]; then
    log "CUPS (cupsd) and CUPS-PDF (printer-driver-cups-pdf) are not installed"; exit 1
fi

running() { lpstat -r 2>/dev/null | grep -q "is running"; }

if running; then
    log "CUPS is already running"
else
    log "starting CUPS"
    /usr/sbin/cupsd
    for _ in $(seq 1 60); do
        running && break
        sleep 0.5
    done
    if ! running; then
        log "CUPS did not start; see /var/log/cups/error_log"; exit 1
    fi
fi

if lpstat -v "$QUEUE" >/dev/null 2>&1; then
    log "queue $QUEUE is there"
else
    log "adding queue $QUEUE (CUPS-PDF)"
    # Label-default=2: each file name ends in its job number, so no print overwrites another.
    lpadmin -p "$QUEUE" -E -v cups-pdf:/ -m "$PPD" -o Label-default=2
fi
[ "$(lpstat -d 2>/dev/null | sed -n 's/^.*: //p')" = "$QUEUE" ] || lpadmin -d "$QUEUE"

log "ready: default printer $QUEUE, PDF files in ~/PDF"
