#!/bin/bash
# Printer stand-in: CUPS with Debian's cups-pdf queue as the default printer, so every printout
# of the program arrives as a PDF file in $HOME/PDF.
set -euo pipefail
for i in $(seq 1 40); do
    lpstat -r 2>/dev/null | grep -q "is running" && break
    pgrep -x cupsd > /dev/null || cupsd
    sleep 0.5
done
lpadmin -p PDF -v cups-pdf:/ -E -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
lpadmin -d PDF
mkdir -p "$HOME/PDF"
