# Sourced by the other scripts: installs Mono and Xvfb from Debian's packages when they are missing.
packages="mono-devel libmono-system-windows-forms4.0-cil libmono-system-web-services4.0-cil libmono-system-management4.0-cil xvfb xauth"
if ! dpkg -s $packages >/dev/null 2>&1; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $packages
fi
export MONO_IOMAP=all
