#!/bin/sh
# The setup step: the Debian packages that FaxControl is built, run and tested with here (as root).
set -e
apt-get update
DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete xvfb xauth x11-utils openbox trayer cups-daemon cups-client \
    imagemagick ghostscript sqlite3
# Debian's ImageMagick policy forbids reading PDF; convert has to, to make the fax TIFF.
sed -i '/rights="none" pattern="PDF"/d' /etc/ImageMagick-6/policy.xml
